/*
 * Turns collisions of one statue part into sounds and statue break-up. On the body part, player
 * contact kills the statue and any other contact plays a ground sound. On the head part, any
 * contact drops the head.
 */
using UnityEngine;

public class Cmp_StatueCollision : ComponentBase
{
	[SerializeField]
	Statue statue;
	[SerializeField]
	Cmp_StatueSounds sounds;
	[SerializeField]
	bool isHead;

	/// <summary>
	/// One-shot flags that stop the player-contact sounds from repeating. Initialize clears them.
	/// </summary>
	bool hitWithStatue;
	bool jumpOnTheHead;
	
	public override void Initialize(bool firstInit = false)
	{
		hitWithStatue = jumpOnTheHead = false;
	}

	void OnCollisionEnter(Collision collision)
	{
		PlayObject player = GameInfo.GetInstance().Player;
		bool isHitPlayer = player && collision.gameObject == player.gameObject;

		if (!isHead)
		{
			if (isHitPlayer)
			{
				if (!hitWithStatue)
				{
					sounds.HitWithStatue();
					hitWithStatue = true;
				}
				statue.Die();
			}
			else {
				sounds.StatueHitWithGround();
			}
		}
		else
		{
			if (isHitPlayer)
			{
				if (!jumpOnTheHead)
				{
					sounds.JumpOnTheHead();
					jumpOnTheHead = true;
				}
			}
			else {
				sounds.HeadHitWithGround();
			}
			// Player contact doubles the throw: the head flies at (20,10) with spin -10 instead of
			// (10,10) with spin -5.
			statue.DropTheHead(isHitPlayer?2f:1f);
		}
	}
}
