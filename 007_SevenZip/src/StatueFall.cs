/*
 * Drops a statue from fallFromY to groundY over fallLengthTime, shaping the height with
 * velocityCurve, and plays a fall sound on each Initialize. When time runs out it disables itself.
 * If the main thread is initialized, it also spawns two dust splashes and asks the level generator
 * to show the menu after a delay.
 */
using UnityEngine;

public class StatueFall : PlayObject
{
	const string FALL_SOUND = "Objects/Statue/Fall";
	
	/// <summary>
	/// -2 means not yet looked up; static, so the lookup happens once for all instances.
	/// </summary>
	static int fallSoundIndex=-2;
	
	[SerializeField] LevelGenerator levelGenerator;
		
	[SerializeField] float groundY = 1.537368f;
	[SerializeField] float fallFromY = 100f;
	[SerializeField] float fallLengthTime = 3f;
	[SerializeField] AnimationCurve velocityCurve;
	[SerializeField] float showGameOverMenuAfterTime = 1f;
	
	float time;
	
	public override void Initialize (bool firstInit = false)
	{
		Vector3 pos = transform.position;
		pos.y = fallFromY;
		transform.position = pos;
		
		time = 0f;
		this.enabled = true;
		
		if(fallSoundIndex == -2)
			fallSoundIndex = SoundsManager.Instance.GetFolderIndex(FALL_SOUND);
		SoundsPlayer.Instance.PlayFolder(ObjectsSourcesStorage.Instance.AudioSourceStatue, fallSoundIndex, QueueType.NotEnqueueForce);
	}	

	public override string GetKeyName()
	{
		return "_obstacles/HighScoreStatueFall";
	}
	
	void Update()
	{
		// EndOfFall disables the component, but this frame still writes the final height. The
		// ratio is clamped to 1, so the height is the curve's end value.
		if (time >= fallLengthTime) 
			EndOfFall();
		
		Vector3 position = transform.position;
		// Example: fallFromY 100, groundY 1.537368 and curve value 0.5 give y of about 50.77.
		position.y = MathUtil.Lerp(fallFromY, groundY, velocityCurve.Evaluate(MathUtil.Min(1.0f, time/fallLengthTime)));
		transform.position = position;
		time+=Time.deltaTime;
	}
	
	void DustFX(float scale)
	{
		Transform [] effects = EffectManager.Instance.SpawDustSplash(transform.position, scale, null, true);
		// The effects get draw orders only when at least two come back: the second at 0 and the
		// first at 9.
		if(effects != null && effects.Length > 1)
		{
			DrawingOrder.SetLayer(effects[1], 0, true, false);
			DrawingOrder.SetLayer(effects[0], 9, false, false);
		}
	}

	void EndOfFall()
	{
		this.enabled = false;
		
		// Without an initialized main thread, the fall ends with no dust and no menu.
		if(MainThread.GetInstance().IsInitilized) 
		{
			DustFX(0.032f);
			DustFX(0.028f);
			
			levelGenerator.ShowMenu(showGameOverMenuAfterTime);
		}
	}
}
