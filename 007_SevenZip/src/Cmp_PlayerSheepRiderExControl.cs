/*
 * Drives the rider's hold-to-jump control from the left mouse button. Each Update tracks how long
 * the button is held and advances the jump timers, calling HeroUp while the button is down. On the
 * ground, a short press starts a jump and stores the resulting upward velocity in forcedVelocityY.
 * In the air, holding keeps feeding a fading copy of that velocity to the sheep, and releasing
 * clears it.
 */
using UnityEngine;

public class Cmp_PlayerSheepRiderExControl : Cmp_PlayerSheepRiderControl
{
	private const float AUTO_HEIGTH = 3f;

	protected float forcedVelocityY;

	protected float keyPressedTime;

	protected float jumpTime;

	private float skipFlyUpDelay;

	protected float jumpKoef = 0.65f;

	public float JumpTime
	{
		get
		{
			return jumpTime;
		}
		set
		{
			jumpTime = value;
		}
	}

	public float KeyPressedTime
	{
		get
		{
			return keyPressedTime;
		}
		set
		{
			keyPressedTime = value;
		}
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		jumpTime = JUMP_TIME + PropertiesResolverJump.ValueTimeMaxJumpSheep;
		keyPressedTime = 0f;
	}

	public override void Jump()
	{
		base.Jump();
		jumpTime = 100500f;
		if (forcedVelocityY > 0f)
		{
			// Blocks SetUpSpeed in HeroUp for the next 0.25 s of Update time when Jump runs while
			// upward velocity is still held.
			skipFlyUpDelay = 0.25f;
		}
	}

	protected override void Update()
	{
		base.Update();
		if (!CanUpdate())
		{
			return;
		}
		bool flag = false;
		if (Input.GetMouseButton(0))
		{
			flag = true;
		}
		else if (Input.GetMouseButtonUp(0))
		{
			jumpTime = JUMP_TIME + PropertiesResolverJump.ValueTimeMaxJumpSheep;
		}
		if (flag)
		{
			HeroUp();
			// Added after HeroUp, so on the first frame of a press keyPressedTime is still 0 and a
			// grounded press jumps at once.
			keyPressedTime += Time.deltaTime;
		}
		else
		{
			keyPressedTime = 0f;
		}
		if (!flag)
		{
			forcedVelocityY = 0f;
		}
		jumpTime += Time.deltaTime;
		skipFlyUpDelay -= Time.deltaTime;
	}

	private void HeroUp()
	{
		if (m_playerSheepRider.IsFly())
		{
			float num = jumpKoef;
			// With jumpKoef 0.65 the threshold is 8.25. Below it, holding no longer lifts, and a
			// fresh click above height 3 may dismount the player instead.
			if (forcedVelocityY > 5f + 5f * num)
			{
				if (jumpTime > TOUCH_DELAY_JUMP * (0.5f + 0.5f * num))
				{
					// With jumpKoef 0.65 the factor is 1 - 3.375 * deltaTime, e.g. 0.9325 at 50
					// fps, so the held lift fades frame by frame.
					forcedVelocityY *= 1f - (0.1f - 0.05f * num) * Time.deltaTime * 50f;
					if (skipFlyUpDelay <= 0f)
					{
						m_playerSheepRider.SetUpSpeed(forcedVelocityY);
					}
				}
				else if (skipFlyUpDelay <= 0f)
				{
					m_playerSheepRider.SetUpSpeed(forcedVelocityY * (0.85f + 0.05f * num));
				}
			}
			else
			{
				bool mouseButtonDown = Input.GetMouseButtonDown(0);
				if (mouseButtonDown && PropertiesResolverJumpFromSheep.CanJumpFromSheep && playObject.PlayTransform.position.y > 3f)
				{
					m_playerSheepRider.ChangeToPlayer(false);
					Player player = GameInfo.GetInstance().Player as Player;
					if (player != null)
					{
						player.FakeJump(PropertiesResolverJumpFromSheep.JumpVelocityTotal);
					}
				}
			}
		}
		else
		{
			GameInfo.GetInstance().JumpCount++;
			if (keyPressedTime < TOUCH_DELAY_JUMP)
			{
				m_playerSheepRider.Jump(20f + PropertiesResolverJump.ValuePowerTotal);
				jumpTime = 0f;
				keyPressedTime = 100500f;
				forcedVelocityY = m_playerSheepRider.rigidbody.velocity.y;
			}
		}
	}
}
