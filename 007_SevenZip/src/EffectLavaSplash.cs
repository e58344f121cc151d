using UnityEngine;

/// <summary>
/// A splash of lava where something fell into a hole: plays its clip once and goes back to the storage.
/// </summary>
public class EffectLavaSplash : PlayObject, IAnimEventListener
{
	private const string ANIM_SPLASH_NAME = "splash";

	[SerializeField]
	private ModelSheme splashAnim;

	public override string GetKeyName()
	{
		return "_effects/LavaSplash";
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			splashAnim.AddCycleEvent(ANIM_SPLASH_NAME, this);
		}
	}

	public override void Play()
	{
		splashAnim.Play(ANIM_SPLASH_NAME);
	}

	public void AnimEvent(string eventName, ModelSheme mdScheme)
	{
	}

	public void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		if (animName == ANIM_SPLASH_NAME)
		{
			PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
		}
	}
}
