using UnityEngine;

/// <summary>
/// The burst of the devil sheep kicked away in the sacrifice: plays its clip once and goes back to the storage.
/// </summary>
public class DevilSheepBoom : PlayObject, IAnimEventListener
{
	private const string ANIM_BOOM_NAME = "boom";

	[SerializeField]
	private ModelSheme boomAnim;

	public override string GetKeyName()
	{
		return "_minigame/DevilSheepBoom";
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			boomAnim.AddCycleEvent(ANIM_BOOM_NAME, this);
		}
	}

	public override void Play()
	{
		boomAnim.Play(ANIM_BOOM_NAME);
	}

	public void AnimEvent(string eventName, ModelSheme mdScheme)
	{
	}

	public void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		if (animName == ANIM_BOOM_NAME)
		{
			PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
		}
	}
}
