using UnityEngine;

/// <summary>
/// Drives the sheep rider: keeps him running at the run's speed, which grows as the run goes on.
/// The kinds of rider read the touches in their own controls built on this one.
/// </summary>
public class Cmp_PlayerSheepRiderControl : ComponentBase, IPlayerSheepRider
{
	/// <summary>
	/// How long a held jump keeps rising, and how long a touch may last to count as a jump.
	/// </summary>
	protected const float JUMP_TIME = 0.45f;
	protected const float TOUCH_DELAY_JUMP = 0.2f;

	/// <summary>
	/// Jumping off the sheep in mid-air: whether the rider may, and the speed he leaves it with.
	/// </summary>
	public static class PropertiesResolverJumpFromSheep
	{
		private const float JUMP_VELOCITY = 20f;

		static bool canJumpFromSheep = true;
		public static bool CanJumpFromSheep
		{
			get { return canJumpFromSheep; }
			set { canJumpFromSheep = value; }
		}

		/// <summary>
		/// The jump off gets the jump power of the power-ups too.
		/// </summary>
		public static float JumpVelocityTotal
		{
			get { return JUMP_VELOCITY + PropertiesResolverJump.ValuePowerTotal; }
		}
	}

	protected PlayerSheepRider m_playerSheepRider;
	private PlayerVelocityInfo velInfo;

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			m_playerSheepRider = playObject as PlayerSheepRider;
			velInfo = PlayerVelocityInfo.Instance;
			m_playerSheepRider.AddListener(this);
		}
	}

	/// <summary>
	/// The rider takes touches only while the run is being played, not paused, and not on a button.
	/// </summary>
	protected bool CanUpdate()
	{
		return Time.timeScale > 0f
			&& !BoxButtonListener.GetInstance().IsTouchOnGUI
			&& MainThread.GetInstance().SurvivalGameState == MainThread.SurvivalGameStates.Play;
	}

	protected virtual void Update()
	{
		if (Time.timeScale == 0f || BoxButtonListener.GetInstance().IsTouchOnGUI)
		{
			return;
		}

		if (m_playerSheepRider.IsRun)
		{
			m_playerSheepRider.SetSpeed(velInfo.GetVelocity());
		}
		// The speed coefficient grows by 0.01 each second of play, as on foot.
		velInfo.AlgebraicallyIncreaseCoef(0.01f * Time.deltaTime);
	}

	#region IPlayerSheepRider

	public virtual void Run()
	{
	}

	public virtual void Jump()
	{
	}

	public virtual void Die()
	{
	}

	public virtual void LandGround()
	{
	}

	public virtual void ChangeToPlayer()
	{
	}

	public virtual void InHole()
	{
	}

	public virtual void CollisionWith(string tag, bool isJumpDown)
	{
	}

	#endregion
}
