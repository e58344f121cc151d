/*
 * Runs the countdown while the falling hero can still be revived. Play starts it only when the
 * player is a PlayerFall, the market is hidden and the game is in its play state. At
 * ResurrectTime, Update hides the save menu and makes the devil sheep strike, and it ends the fall
 * 1.5 seconds later. Stop pauses the countdown, and KillPlayer jumps straight to the strike.
 */
using UnityEngine;

public class RevivalTimer321 : MonoBehaviour
{
	private static RevivalTimer321 instance = null;
	
	public static RevivalTimer321 Instance
	{
		get
		{
			return instance;
		}
	}
	
	private int count = 0;
	private bool killed = false;
    private float timer = 0f;
	private bool activeTimer = false;

    private void Awake()
	{
		instance = this;
	}

    private void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // Resuming calls Play, which resets the timer to zero, so a pause restarts the
            // countdown.
            Stop(false);
        }
        else
        {
            Play();
        }
    }
	
	public void Play()
	{
		if (GameInfo.GetInstance().Player is PlayerFall && !MarketVisualModel.Instance.Showed && RSManager.CurState == RSCommonState.Play)
		{
			if (InGamePauseMenu.GetInstance() != null)
			{
				InGamePauseMenu.GetInstance().transform.GetComponent<exSprite>().enabled = false;
			}
			this.activeTimer = true;
			this.killed = false;
			this.timer = 0f;
			if (ResurrectButtonAnim.GetInstance() != null)
			{
				// The resurrect button is dimmed when the coins left after subtracting objective
				// coins are fewer than the revive cost.
				if (GameInfo.GetTotalCoin() - GameInfo.GetInstance().GetTotalCoinObjectives() < PlayerRevival.Instance.GetResurrectCost())
				{
					ResurrectButtonAnim.GetInstance().SetOpacity(PlayerRevival.Instance.IconOpacity);
				}
				else
				{
					ResurrectButtonAnim.GetInstance().SetOpacity(1f);
				}
			}
		}
	}
	
	public bool IsResurrect()
	{
		return this.timer > 0;
	}
	
	private void Update()
	{
		if (!this.activeTimer)
		{
			return;
		}
		this.timer += Time.deltaTime;
		// killed makes this branch run once per countdown. With a ResurrectTime of 5, the strike
		// comes at 5 s and the fall ends at 6.5 s.
		if (this.timer >= PlayerRevival.Instance.ResurrectTime && !this.killed)
		{
			this.killed = true;
			SaveMeMenu.GetInstance().HideMenu(true);
			SacrificeDevilSheepAnim.GetInstance().KickPersey();
		}
		if (this.timer >= PlayerRevival.Instance.ResurrectTime + 1.5f)
		{
			this.timer = 0f;
			PlayObject player = GameInfo.GetInstance().Player;
			if (player != null && player is PlayerFall)
			{
				(player as PlayerFall).End();
			}
			this.activeTimer = false;
		}
	}
	
	public void Stop(bool force = false)
	{
		if (GameInfo.GetInstance().Player is PlayerFall)
		if (!this.killed)
		{
			if (force)
			{
				this.timer = 0f;
			}
			else
			{
				// A small positive value keeps IsResurrect true after a normal stop; force leaves
				// zero, so it reads false.
				this.timer = 0.1f;
			}
			this.activeTimer = false;
		}
	}
	
	public void KillPlayer()
	{
		this.killed = true;
		this.activeTimer = true;
		// With killed already set, jumping the timer to ResurrectTime skips the strike branch in
		// Update, which then only waits 1.5 seconds before ending the fall.
		this.timer = PlayerRevival.Instance.ResurrectTime;
		SaveMeMenu.GetInstance().HideMenu(true);
		SacrificeDevilSheepAnim.GetInstance().KickPersey();
	}
}
