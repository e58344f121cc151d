/*
 * Makes a runner keep ahead of the player until the player passes a point TargetX units beyond the
 * runner's start. Initialize records both start x values and disarms the effect by setting TargetX
 * to −1; setting TargetX arms it. LateUpdate moves the runner in step with the player's progress.
 * At full progress it hands the final speed to the runner or sheep move logic.
 */
using UnityEngine;

public class Cmp_FakeRun : ComponentBase
{
    public float Fear { get; set; }
	private Transform self;
	private Rigidbody body;

	private float targetX = -1f;
	public float TargetX { 
		get {
			return targetX;
		}
		set {
			targetX = value;
		}
	}
	
	private float startX;
	private float playerStartX;
	
	private exSpriteFont text;
	
	private Cmp_RunnerMoveLogic rml;
	private Cmp_SheepMoveLogic sml;
	
	public override void Initialize(bool firstInit)
    {
		if (firstInit)
		{
			rml = playObject.GetComponent<Cmp_RunnerMoveLogic>();
			sml = playObject.GetComponent<Cmp_SheepMoveLogic>();
			
			self = transform;
			body = rigidbody;
		}
		
		startX = self.position.x;
		targetX = -1f;
		
		PlayObject player = GameInfo.GetInstance().Player;
		if (player != null)
		{
			playerStartX = player.PlayTransform.position.x;
		}

        Fear = 0f;
	}
	
	private void LateUpdate()
	{
        if(GameInfo.GetInstance().Player is PlayerFall)
        {
            targetX = -1f;
        }
		if(targetX < 0f)
		{
			return;
		}
		
		float playerX = GameInfo.GetInstance().Player.PlayTransform.position.x;
		Vector3 selfPosition = self.position;
		float finishToX = targetX + startX;
		
		// The effect ends once the player is between the runner and the finish, or the runner has
		// passed the finish.
		if (playerX > selfPosition.x && playerX < finishToX || selfPosition.x > finishToX)
		{
			targetX = -1f;
			return;
		}
		
		// For example, with the player starting at 0, the finish at 50 and the player at 25, the
		// rate is 0.5. The runner is then aimed halfway from startX to the finish; the outer lerp,
		// with weight 1, yields that inner value.
		float overtakeRate = (playerX - playerStartX) / (finishToX - playerStartX);
		
		float newFakeX = MathUtil.LerpClamp(selfPosition.x, MathUtil.LerpClamp(startX, finishToX, overtakeRate), 1f);
		Vector3 fakeVelocity = body.velocity;
		// This velocity would reach newFakeX in one physics step; blending by rate squared keeps
		// the real velocity dominant early on.
		fakeVelocity.x = (newFakeX - selfPosition.x) / Time.fixedDeltaTime;
		fakeVelocity = MathUtil.LerpClamp(rigidbody.velocity, fakeVelocity, overtakeRate * overtakeRate);

        // Fear pushes the finish further each frame and decays by about 10% per second.
        TargetX += Fear;
        Fear -= Fear * Time.smoothDeltaTime * 0.1f;
        // Only forward velocities are applied, so the runner is never pulled back.
        if (fakeVelocity.x > 0)
		{
			body.velocity = fakeVelocity;
		}
		
		// When the rate reaches 1 the effect ends and the speed goes to the runner move logic, or
		// to the sheep move logic if there is no runner logic.
		if (overtakeRate >= 1f)
		{
			targetX = -1f;
			
			if (rml != null)
			{
				rml.fakeSpeed = fakeVelocity.x;
			}
			else if (sml != null)
			{
				sml.fakeSpeed = fakeVelocity.x;
			}
		}
	}
}
