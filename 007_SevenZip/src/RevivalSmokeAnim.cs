/*
 * Plays a one-shot smoke animation at a given point, moved 0.15 down in z, and returns the object
 * to the pool when the idle clip ends its first cycle. Initialize must first run with firstInit
 * true, so that the cycle end is reported.
 */
using UnityEngine;

public class RevivalSmokeAnim : PlayObject, IAnimEventListener
{
    private const string ANIM_NAME_SMOKE = "idle";

	[SerializeField]
	private ModelSheme smokeAnim;
	
	public override string GetKeyName()
	{
		return "revivalSmoke";
	}
	
	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			smokeAnim.AddCycleEvent(ANIM_NAME_SMOKE, this);
		}
	}
	
	public void Play(Vector3 pos)
	{
		pos.z -= 0.15f;
		smokeAnim.transform.position = pos;
        smokeAnim.Play("idle");
    }
	
	public void AnimEvent(string eventName, ModelSheme mdScheme)
	{
	}
	
	public void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		if (mdScheme == smokeAnim)
		{
			switch(animName)
			{
				case ANIM_NAME_SMOKE:
					PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
					break;
			}			
		}
	}
}
