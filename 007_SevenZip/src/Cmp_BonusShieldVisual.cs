/*
 * A shield bonus is drawn as one whole base sprite that breaks into chunk sprites. Each Damage
 * call removes one chunk index from the remaining list, hides that chunk and any wing on it, and
 * spawns a physics debris copy. The first hit swaps the base sprite for the remaining chunks. When
 * one chunk is left, its pendulum weight starts swinging in OnUpdate. Initialize(true) caches
 * wings and weights once, and every Initialize restores the intact shield; DestroyThis drops all
 * remaining chunks while the level is playing.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cmp_BonusShieldVisual : Cmp_BonusVisual
{
	[SerializeField] exSprite baseSprite = null;
	[SerializeField] Transform[] particlesT = null;
	[SerializeField] exSprite[] particlesS = null;
	[SerializeField] Transform[] particlesDeadPrefabs = null;
	[SerializeField] Transform[] particlesPivot = null;
	[SerializeField] Transform[] particlesWeight = null;
	/// <summary>
	/// Indices into particlesS of chunks still attached; refilled with every index on each
	/// Initialize.
	/// </summary>
	readonly List<int> indices = new List<int>(3);
	readonly List<exSprite> wingsSprites = new List<exSprite>(2);
	readonly List<int> wingsParentsIndices = new List<int>(2);
	/// <summary>
	/// One entry per particlesT element, null where that chunk has no weight transform, so it is
	/// indexed by chunk index like particlesS.
	/// </summary>
	readonly List<ParticleWeight> weights = new List<ParticleWeight>(3);

	Transform cameraTransform;
	Vector2 screenPositionFixed;

	public GameObject BaseSpriteObject
	{
		get { return(baseSprite.gameObject); }
	}

	public void ShowSprite()
	{
		playObject.PlayTransform.localScale = Vector3.one;
		baseSprite.enabled = true;

		foreach (exSprite wing in wingsSprites)
		{
			wing.enabled = true;
		}
	}

	public override void Initialize(bool firstInit = false)
	{
		base.Initialize(firstInit);

		if (firstInit)
		{
			cameraTransform = Camera.mainCamera.transform;
			screenPositionFixed = screenPosition;

			for (int i = 0; i < particlesT.Length; ++i)
			{
				var wing = particlesT[i].GetComponentInChildren<BonusWing>();

				if (wing != null)
				{
					// I use BonusWing here (instead of exSprite) for visibility in the inspector
					wingsSprites.Add(wing.GetComponent<exSprite>());
					// Pairs each wing with its chunk: wingsSprites[n] belongs to chunk
					// wingsParentsIndices[n].
					wingsParentsIndices.Add(i);
				}

				weights.Add(particlesWeight[i] != null ? new ParticleWeight(particlesPivot[i], particlesWeight[i]) : null);
			}
		}

		playObject.PlayTransform.localScale = Vector3.one;
		screenPosition = screenPositionFixed;
		baseSprite.enabled = true;

		foreach (ParticleWeight weight in weights)
		{
			if (weight != null)
			{
				weight.Recovery();
			}
		}

		foreach (exSprite e in particlesS)
		{
			e.enabled = false;
		}

		foreach (exSprite wing in wingsSprites)
		{
			wing.enabled = true;
		}

		indices.Clear();

		for (int i = 0; i < particlesS.Length; ++i)
		{
			indices.Add(i);
		}
	}

	void DropChunk(int index)
	{
		if (particlesS != null && particlesS.Length > index && particlesS[index] != null)
		{
			particlesS[index].enabled = false;
		}

		if (wingsParentsIndices != null)
		{
			for (int i = 0; i < wingsParentsIndices.Count; ++i)
			{
				if (wingsParentsIndices[i] == index)
				{
					if (wingsSprites != null && wingsSprites.Count > i && wingsSprites[i] != null)
					{
						wingsSprites[i].enabled = false;
					}

					// Only the first wing registered for this chunk is hidden.
					break;
				}
			}
		}

		if (particlesT != null && particlesT.Length > index && particlesT[index] != null &&
			particlesDeadPrefabs != null && particlesDeadPrefabs.Length > index && particlesDeadPrefabs[index] != null &&
			particlesT[index] != null && PlayerVelocityInfo.Instance != null)
		{
			var deathShield = (Transform)Instantiate(particlesDeadPrefabs[index],
			                                          particlesT[index].position, particlesT[index].rotation);

			var rb = deathShield.rigidbody;
			var velocity = particlesT[index].localPosition;
			// The debris flies outward from the shield centre, plus the player's velocity times a
			// factor in 1.0 to 1.3 and an upward 5 to 10. Example: localPosition (0.2, 0.1) gives
			// (1, 0.5) before those are added.
			velocity = (velocity * 5f) + new Vector3(PlayerVelocityInfo.Instance.GetVelocity() * (1.3f - 0.3f * UnityEngine.Random.value),
			                                         5f + 5f * UnityEngine.Random.value, 0f);
			rb.velocity = velocity;
			// Spin follows the horizontal velocity with the opposite sign.
			rb.angularVelocity = new Vector3(0f, 0f, -velocity.x);
		}
	}

	public void DestroyThis()
	{
		if (MainThread.GetInstance().IsLevelPlaying)
		{
			if (baseSprite != null)
			{
				baseSprite.enabled = false;
			}

			for (int i = 0; i < indices.Count; ++i)
			{
				DropChunk(indices[i]);
			}

			// Emptying the list keeps a second DestroyThis from spawning the same debris again.
			indices.Clear();
		}
	}

	public void Damage()
	{
		if (indices.Count > 0)
		{
			// While the shield is intact, list position 1 always goes first; later hits choose at
			// random, since Random.Range with ints excludes the upper bound.
			int k = indices.Count == particlesS.Length ? 1 : UnityEngine.Random.Range(0, indices.Count);
			int i = indices[k];
			indices.RemoveAt(k);
			DropChunk(i);

			// The base sprite stood in for the whole shield, so the first hit reveals the chunks
			// still remaining.
			if (baseSprite.enabled)
			{
				baseSprite.enabled = false;

				for (int j = 0; j < indices.Count; ++j)
				{
					particlesS[indices[j]].enabled = true;
				}
			}
			else if (indices.Count == 1)
			{
				// The last chunk standing gets its weight enabled so it swings from its pivot.
				int index = indices[0];

				if (weights[index] != null)
				{
					weights[index].Enabled = true;
				}
			}

			// The hit pulse, which OnUpdate eases back toward one.
			playObject.PlayTransform.localScale = new Vector3(1.5f, 1.5f, 1f);

			Hit();
		}
		else
		{
			DestroyThis();
		}
	}

	public override void OnUpdate()
	{
		base.OnUpdate();

		if (Time.timeScale > 0f)
		{
			for (int i = 0; i < weights.Count; ++i)
			{
				if (weights[i] != null)
				{
					weights[i].Update();
				}
			}
		}

		// Runs even while timeScale is zero, so the scale pulse still settles.
		playObject.PlayTransform.localScale = MathUtil.Lerp(playObject.PlayTransform.localScale, Vector3.one, Time.deltaTime * 5f);
	}

	private class ParticleWeight
	{
		readonly Transform pivot, weight;
		readonly float distance, angle;
		readonly Vector3 startPos;

		Vector3 oldPos;
		bool enabled;

		public ParticleWeight(Transform pivot, Transform weight)
		{
			// Moving the weight up one level keeps pivot rotation from dragging it along.
			weight.parent = weight.parent.parent;
			this.pivot = pivot;
			this.weight = weight;

			// Storing outer transform
			{
				// Rest distance and angle from pivot to weight in world XY, used to keep the
				// weight on a fixed radius.
				var temp = (Vector2) weight.position - (Vector2) pivot.position;
				distance = MathUtil.magnitudeFast(temp);
				temp = MathUtil.NormalizedSafe(temp);
				angle = Mathf.Atan2(temp.y, temp.x);
			}

			startPos = weight.localPosition;
		}

		void UpdateWeightPhysics()
		{
			var velocity = weight.localPosition;
			var temp = velocity;
			velocity += (oldPos - velocity);
			velocity.y -= 0.16f;
			oldPos = temp;
			weight.localPosition = velocity;
		}

		void UpdatePivotRotation()
		{
			var position = weight.position;
			var temp = (Vector2) position - (Vector2) pivot.position;
			temp = MathUtil.NormalizedSafe(temp);
			float curAngle = Mathf.Atan2(temp.y, temp.x);
			var normalizedFixed = temp;
			temp = (Vector2) pivot.position + normalizedFixed * distance;
			weight.position = new Vector3(temp.x, temp.y, position.z);
			// Rotating by the offset from the rest angle leaves the pivot unrotated when the
			// weight hangs where it started.
			pivot.rotation = Quaternion2DHelper.RotationWithRadians(curAngle - angle);
		}

		public void Recovery()
		{
			enabled = false;
			weight.localPosition = startPos;
			pivot.localRotation = Quaternion.identity;
			// The previous position is reset to the rest position together with the weight.
			oldPos = weight.localPosition;
		}

		public bool Enabled
		{
			get { return(enabled); }
			set { enabled = value; }
		}

		public void Update()
		{
			if (enabled)
			{
				// The physics step moves the weight first, then the rotation step pulls it back to
				// the stored distance and turns the pivot toward it.
				UpdateWeightPhysics();
				UpdatePivotRotation();
			}
		}
	}
}
