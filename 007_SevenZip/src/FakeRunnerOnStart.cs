/*
 * A background runner that starts up to 10 units behind the player spawn point at a fixed ground
 * height. Each frame it is placed relative to the player's x along runCurve, over a random 100–200
 * distance. It deactivates itself once the scaled timer reaches goToTargetTime.
 */
using UnityEngine;

public class FakeRunnerOnStart : PlayObject
{
	private const float RUNNER_GROUND_Y = 1f;
	
	[SerializeField] AnimationCurve runCurve;	
		
	[SerializeField] float goToTargetTime = 7f;
	[SerializeField] float targetDistance = 300f;
	
	float startX;
	float time;
	
	public override string GetKeyName()
	{
		return "_other/RunnerStartAnim";
	}
	
	public override void Initialize (bool firstInit)
	{
		Vector3 pos = PlayTransform.position;
		pos.y = RUNNER_GROUND_Y;
		
		Vector3 playerSpawnPos = PlayerSpawner.Instance.transform.position;
		// startX keeps the random lag, so LateUpdate applies the same offset relative to the
		// player.
		pos.x = playerSpawnPos.x - (startX = Random.value * 10f);
		
		PlayTransform.position = pos;
		time = 0;
		
		// This overwrites any inspector value on every Initialize.
		targetDistance = Random.Range(100.0f, 200.0f);
	}
	
	void LateUpdate()
	{
		// The timer runs at 1.5x smoothed time, so with goToTargetTime 7 the run lasts about 4.7
		// seconds.
		time += Time.smoothDeltaTime*1.5f;

		if (time >= goToTargetTime)
		{			
			PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
		}
		else
		{
			PlayObject player = GameInfo.GetInstance().Player;
			if (player != null)
			{
				float startZ = player.transform.position.x;
				Vector3 pos = PlayTransform.position;
				// Example: player x 50, startX 4, distance 150 and curve value 0.5 give x = 50 - 4
				// + 75 = 121.
				pos.x = startZ - startX + targetDistance * runCurve.Evaluate(this.time / goToTargetTime);
				PlayTransform.position = pos;
			}
		}
	}
	
	public float Velocity
	{
		get {
			// Samples the same curve at a distance-scaled point; for example, at half time with
			// distance 150 the point is 0.5*6 + 0.25 = 3.25.
			return runCurve.Evaluate(time / goToTargetTime * (targetDistance / 25.0f) + 0.25f);
		}
	}
}
