/*
 * Drives a detached head with a chain of tail bones that trails it like a rope. Initialize caches
 * each bone's rest distance to its predecessor, starting from the head, and detaches the tail.
 * Each frame, UpdateTale grows or shrinks the per-bone scale. It then pulls any bone that is too
 * far back within its scaled length and turns each bone along the chain. The klac animation hands
 * over to light at its cycle, and SetNearZ slides the head toward z = -1.
 */
using UnityEngine;

public sealed class TearedHeadVisual: Cmp_VisualBase, IAnimEventListener
{
	private const string ANIM_KLAC = "klac";
	private const string ANIM_LIGHT = "light";
	private const string ANIM_BOOM = "boom";

	[SerializeField]
	private ModelSheme model, tale;
	
	private Transform self;
	private Transform[] taleBones;
	private float[] bonesDist;
	private Vector3[] bonesScale;
	private bool toNear = false, isBoom = false, resetTale = false, taleEnabled;

	/// <summary>
	/// Only cycle events matter here; registered for klac in Initialize, they switch to the light
	/// animation.
	/// </summary>
	void IAnimEventListener.AnimEvent(string eventName, ModelSheme mdScheme) {}
	void IAnimEventListener.AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		SetAnimationLight();
	}
	
	public override void Initialize(bool firstInit) 
	{
		if (firstInit)
		{
			self = transform;
			model.AddCycleEvent(ANIM_KLAC, this);
			
			// The chain is head, bone 0, bone 1, and so on; later code reads taleBones[1], so at
			// least two bones are required.
			taleBones = tale.GetNamedObjects();
			bonesDist = new float[taleBones.Length];
			bonesScale = new Vector3[taleBones.Length];
			var prevTrans = self;
			for (var i = 0; i < bonesDist.Length; ++i)
			{
				bonesDist[i] = MathUtil.Distance(prevTrans.position, taleBones[i].position);
				prevTrans = taleBones[i];
				bonesScale[i] = Vector3.zero;
			}
			// Detached so the bones move in world space instead of being carried along by the
			// head.
			tale.transform.parent = null;
		}
		else
		{
			// A repeat activation only resets depth and scales; cached distances and the detached
			// tail are kept.
			var v3 = self.localPosition;
			v3.z = 0f;
			self.localPosition = v3;
			
			for (var i = 0; i < bonesScale.Length; ++i)
				bonesScale[i] = Vector3.zero;
		}
		var pt = playObject.PlayTransform.localPosition;
		pt.z = 0f;
		playObject.PlayTransform.localPosition = pt;
		
		SetAnimationKlac();
		tale.gameObject.SetActiveRecursively(true);
		
		taleEnabled = isBoom = resetTale = toNear = false;
	}
	
	public override void Deactivate()
	{
		base.Deactivate();
		tale.gameObject.SetActiveRecursively(false);
	}
	
	public void Throw()
	{
		// Calls the base setup only, skipping this override's tail, animation and flag resets.
		base.Initialize(false);
	}
	
	public void SetTaleEnabled(bool enabled)
	{
		taleEnabled = enabled;
		// Enabling while the tail is still partly grown first collapses it to zero through
		// resetTale, then regrows it from scratch.
		if (enabled && bonesScale[0] != Vector3.zero)
			resetTale = true;
	}
	
	public void SetAnimationKlac()
	{
		if (!model.IsPlaying(ANIM_KLAC))
			model.Play(ANIM_KLAC);
	}
	public void SetAnimationLight()
	{
		if (!model.IsPlaying(ANIM_LIGHT))
			model.Play(ANIM_LIGHT);
	}
	public void SetNearZ()
	{
		toNear = true;
	}
	
	void Update()
	{
		if (toNear)
		{
			var v3 = self.localPosition;
			// Eases z toward -1 at a rate of 5 times deltaTime, approaching it each frame without
			// overshoot.
			v3.z = MathUtil.Lerp(v3.z, -1, Time.deltaTime * 5f);
			self.localPosition = v3;
		}
		UpdateTale();
	}
	
	public void SetAnimationBoom()
	{
		if (!model.IsPlaying(ANIM_BOOM))
		{
			model.Play(ANIM_BOOM);
			isBoom = true;
		}
	}
	
	public void MoveBones(float x)
	{
		// Starts at index 1, so bone 0 stays put and later frames re-constrain it.
		for (var i = 1; i < bonesDist.Length; ++i)
		{
			Vector3 v = taleBones[i].position;
			v.x += x;
			taleBones[i].position = v;
		}
	}

	private void UpdateTale()
	{
		Vector3 v = tale.transform.position;
		// Keeps the tail 0.1 behind the head in depth.
		v.z = self.position.z + 0.1f;
		tale.transform.position = v;
		
		var prevTrans = self;

	
		// Scale speed: a reset shrinks at 3 times this rate, a disabled tail at 2 times, and an
		// enabled tail grows at 1 times.
		float dt = Time.deltaTime * 12.5f;
		
		if (resetTale)
		{
			for (int i = 0; i < bonesDist.Length; ++i)
				bonesScale[i] = MathUtil.MoveTowards(bonesScale[i], Vector3.zero, dt * 3f);
			if (resetTale && bonesScale[0] == Vector3.zero)
				resetTale = false;
		}
		else
		{
			if (taleEnabled)
			{
				for (int i = 0; i < bonesDist.Length; ++i)
					bonesScale[i] = MathUtil.MoveTowards(bonesScale[i], Vector3.one, dt);
			}
			else
			{
				for (int i = 0; i < bonesDist.Length; ++i)
					bonesScale[i] = MathUtil.MoveTowards(bonesScale[i], Vector3.zero, dt * 2f);
			}
		}
		
		for (var i = 0; i < bonesDist.Length; ++i)
		{
			var cBone = taleBones[i].position;
			
			Vector2 p2 = prevTrans.position,
				c2 = cBone;
			float curDist = MathUtil.Distance(p2, c2);
			// The allowed length is the rest distance times scale.y. With rest 2 and scale 0.5, a
			// bone 3 away is pulled 2 units toward its predecessor, ending at 1. Only x and y
			// change.
			if (curDist > bonesDist[i] * bonesScale[i].y)
			{
				curDist -= bonesDist[i] * bonesScale[i].y;
				p2 -= c2;
				p2 = MathUtil.NormalizedSafe(p2);
				c2 += p2 * curDist;
				
				cBone.x = c2.x;
				cBone.y = c2.y;
				taleBones[i].position = cBone;
			}
			
			prevTrans = taleBones[i];
				
			// After a pull, curDist holds the distance moved. A bone hidden at zero scale is
			// therefore one that was not pulled and lies exactly on its predecessor.
			taleBones[i].localScale = curDist == 0f ? Vector3.zero : bonesScale[i];
		}
		
		prevTrans = taleBones[0];
		Vector3 dif = self.position - taleBones[1].position;
		// Bone 0 points from bone 1 toward the head.
		taleBones[0].rotation = Quaternion2DHelper.RotationWithRadians(Mathf.Atan2(dif.y, dif.x));
		
		for (var i = 1; i < bonesDist.Length - 1; ++i)
		{
			Vector2 p2 = prevTrans.position,
				c2 = taleBones[i].position,
				dif1 = taleBones[i + 1].position;
			// Each middle bone takes the halfway blend between the direction toward its
			// predecessor and the direction from its successor.
			taleBones[i].rotation = MathUtil.Lerp(
				Quaternion2DHelper.RotationWithRadians(Mathf.Atan2(p2.y - c2.y, p2.x - c2.x)),
				Quaternion2DHelper.RotationWithRadians(Mathf.Atan2(c2.y - dif1.y, c2.x - dif1.x)), 0.5f);
			prevTrans = taleBones[i];
		}
		
		{
			Vector2 p2 = prevTrans.position,
				c2 = taleBones[bonesDist.Length - 1].position;
			taleBones[bonesDist.Length - 1].rotation = Quaternion2DHelper.RotationWithRadians(Mathf.Atan2(p2.y - c2.y, p2.x - c2.x));
		}
	}
}
