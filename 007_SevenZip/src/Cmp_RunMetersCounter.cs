/*
 * Adds forward x movement, scaled by MeterMult, to GameInfo.AddRun each frame; backward movement
 * is ignored.
 */
using UnityEngine;

public class Cmp_RunMetersCounter : ComponentBase
{
	[SerializeField]
	private float meterMult = 1f;
	public float MeterMult {
		get {
			return meterMult;
		}
		set {
			// Negative multipliers become 0, which stops counting.
			meterMult = value >= 0f ? value : 0f;
		}
	}
	
	private Transform self;

	private float last_x;
	private GameInfo gameInfo;

	public override void Initialize(bool firstInit)
    {
		if (firstInit)
		{
			self = transform;
			gameInfo = GameInfo.GetInstance();
		}
		
		// Counting starts from the position at Initialize, so a jump from a previous position is
		// not counted.
		last_x = self.position.x;
	}

	private void Update()
	{
		float x = self.position.x;
		
		float run = (x - last_x) * meterMult;
		if (run > 0f)
		{
			gameInfo.AddRun(run);
		}
		
		last_x = x;
	}
}
