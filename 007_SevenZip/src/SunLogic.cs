/*
 * Drives a sun sprite that can sink and come back as a winged dragon. Down slides it from its
 * start position to 5.7 units lower over the given seconds, then shows it as a dragon with wings.
 * Up starts from that low dragon pose and slides back up, after which the dragon sways and drifts
 * around the start point. Wing transforms swing every frame, and while the wings are hidden the
 * sun plays its nap animation after NAP seconds idle. Init runs lazily from Awake or Refresh and
 * caches the components, positions and wing transforms.
 */
using System;
using UnityEngine;

public class SunLogic : MonoBehaviour
{
	private const float NAP = 15f;
	private const string NORMAL_SPRITE = "sun_0000_0";
	private const string DRAGON_SPRITE = "dragon";
	private const float WING_ROTATION_TIME = 2f;
	private float downTime;

	private float maxWingRotation = 20f;

	public static SunLogic Instance
	{
		get;
		private set;
	}

	[SerializeField] private exSprite shineSprite;
	[SerializeField] private exSprite[] leftWings, rightWings;

	private Transform[] leftWingsTransform, rightWingsTransform;

	private exSpriteAnimation anim;
	private exSprite sprite;
	private float time;
	private bool nap, dragon, down, up, curDown;
	private Vector3 normalPos, downPos;

	private Vector3 newDragonPosition;
	private Quaternion newRotation = Quaternion.identity;

	private bool isInit = false;
	
	public void Refresh()
	{
		if (!Init()) return;

		// Resets the motion flags and restores the sun sprite at its start position with shine and
		// wings hidden; curDown and nap are left as they are.
		down = up = dragon = false;
		
		sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(NORMAL_SPRITE));
		transform.localPosition = normalPos;
		
		time = 0f;
		
		shineSprite.enabled = false;
		
		foreach (var w in leftWings) w.enabled = false;
		foreach (var w in rightWings) w.enabled = false;
	}
	
	/// <summary>
	/// speed is a duration in seconds, not a rate: time/downTime gives the fraction moved, so 0.5 s
	/// into a 2 s Down the sun is a quarter of the way down.
	/// </summary>
	public void Down (float speed)
	{
		SetUP();
		down = true;
		up = false;
		time = 0f;
		
		downTime = speed;
	}

	public void Up(float speed)
	{
		// Jumps straight to the low dragon pose before rising, so Up does not depend on an earlier
		// Down having finished.
		SetDown();
		up = true;
		down = false;
		time = 0f;

		anim.Stop();
		sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(DRAGON_SPRITE));
		dragon = true;
		
		shineSprite.enabled = true;
		
		downTime = speed;
		
		foreach (var w in leftWings) w.enabled = true;
		foreach (var w in rightWings) w.enabled = true;
		
		newRotation = Quaternion.identity;
		newDragonPosition = normalPos;
	}

	private bool Init()
	{
		Instance = this;

		// Unity's equality check reports a destroyed component as null, so Refresh on a destroyed
		// sun stops here; Instance has already been set by then.
		if (this == null)
		{
			return false;
		}
		// Later calls return at once, so the start position is captured only on the first call.
		if (isInit)
		{
			return true;
		}
		isInit = true;

		anim = GetComponent<exSpriteAnimation>();
		sprite = GetComponent<exSprite>();
		time = 0f;

		normalPos = transform.localPosition;
		downPos = normalPos - new Vector3(0f, 5.7f, 0f);

		leftWingsTransform = new Transform[leftWings.Length];
		rightWingsTransform = new Transform[rightWings.Length];

		for (int i = 0; i < leftWings.Length; i++)
		{
			leftWingsTransform[i] = leftWings[i].transform;
		}

		for (int i = 0; i < rightWings.Length; i++)
		{
			rightWingsTransform[i] = rightWings[i].transform;
		}
		
		return true;
	}


	private void Awake()
	{
		Init();
	}

	private void Update()
	{
		time += Time.deltaTime;

		// Wings swing toward plus or minus maxWingRotation at 240 degrees per second, and the sign
		// flips once the first right wing reaches its target; at least one right wing is required.
		// Left wings mirror the angle.
		if(rightWingsTransform[0].localRotation == Quaternion2DHelper.RotationWithDegrees(maxWingRotation))
		{
			maxWingRotation *= -1f;
		}
	
		var step = 240f * Time.deltaTime;

		if (step != 0f)
		{
			foreach (var wing in rightWingsTransform)
			{
				wing.localRotation = Quaternion.RotateTowards(wing.localRotation, Quaternion2DHelper.RotationWithDegrees(maxWingRotation), step);
			}//eo foreach rightWings

			foreach (var wing in leftWingsTransform)
			{
				wing.localRotation = Quaternion.RotateTowards(wing.localRotation, Quaternion2DHelper.RotationWithDegrees(maxWingRotation * -1f), step);
			}//eo foreach leftWings
		}//eo if step != 0

		if (down)
		{
			transform.localPosition = MathUtil.Lerp(normalPos, downPos, MathUtil.Min(1.0f, time / downTime));

			if (time / downTime >= 1.0f)
			{
				SetDown();
			}
		}
		else if (up)
		{
			transform.localPosition = MathUtil.Lerp(downPos, normalPos, MathUtil.Min(1.0f, time / downTime));

			if (time / downTime >= 1.0f)
			{
				SetUP();
			}
		}
		else if (dragon)
		{
			// Dragon sway: the rotation eases 0.05 degrees per frame toward a random tilt within 8
			// degrees either way and picks a new tilt on arrival. The position drifts at 0.1 units
			// per second toward random points within 0.1 in x and 0.3 in y of the start point,
			// except while curDown is set.
			if (transform.localRotation == newRotation)
			{
				var rndRotX = UnityEngine.Random.Range(-8f, 8f);
				newRotation = Quaternion2DHelper.RotationWithDegrees(rndRotX);
			}
			transform.localRotation = Quaternion.RotateTowards(transform.localRotation, newRotation, 0.05f);

			if (curDown) return; 

			if (transform.localPosition == newDragonPosition)
			{
				newDragonPosition = normalPos + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f),
															UnityEngine.Random.Range(-0.3f, 0.3f),
															0f);
			}

			transform.localPosition = MathUtil.MoveTowards(transform.localPosition, newDragonPosition, Time.deltaTime * 0.1f);
		}
		else
		{
			// The nap cycle runs only while the first left wing is hidden. After NAP seconds it
			// plays sun_nap, and once the animation reports paused it returns to sun_shine and
			// restarts the timer.
			if (!leftWings[0].enabled)
			{
				if (!nap)
				{
					if (time > NAP)
					{
						anim.Stop();
						anim.Play("sun_nap");
						nap = true;
					}
				}
				else if (anim.IsPaused(""))
				{
					nap = false;
					anim.Play("sun_shine");
					time = 0;
				}
			}
		}
	}

	/// <summary>
	/// End of a Down: the sun is pinned at the low pose as a dragon with its wings shown, and the
	/// mesh is refreshed at once through the MeshFilter's shared mesh.
	/// </summary>
	private void SetDown()
	{
		transform.localPosition = downPos;
		curDown = true;
		down = false;

		anim.Stop();
		sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(DRAGON_SPRITE));
		sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);

		foreach (var w in leftWings) w.enabled = true;
		foreach (var w in rightWings) w.enabled = true;
	}

	/// <summary>
	/// End of an Up: the sun is back at its start position, and dragon stays set, so Update moves
	/// on to the sway.
	/// </summary>
	private void SetUP()
	{
		transform.localPosition = normalPos;
		up = false;
		curDown = false;
	}
}
