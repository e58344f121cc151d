/*
 * Drives a button inside a mission scroll that walks the player through skipping the current
 * objective. Show registers and reveals the button only when an objective exists and either can be
 * skipped, is complete, or a skip was just confirmed; otherwise it hides the button. Each Click
 * advances the scroll's state and usually redraws the scroll. On leaving ThankYou or Success it
 * re-identifies tasks and refreshes the tooltip instead.
 */
using UnityEngine;

public class InGameCancelMissionButton : BoxButton
{
	private inGameScroll scroll;

	public void Show()
	{
		if (this.scroll.CurrentObjective != null && (this.scroll.CurrentObjective.CanSkip || this.scroll.CurrentObjective.CurrentProgress >= 1f || this.scroll.State == MissionScrollState.ThankYou))
		{
			BoxButtonListener.GetInstance().AddButton(this, 1);
			exSprite[] componentsInChildren = base.transform.GetComponentsInChildren<exSprite>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				exSprite exSprite = componentsInChildren[i];
				exSprite.enabled = true;
			}
		}
		else
		{
			this.Hide();
		}
	}

	public void Hide()
	{
		BoxButtonListener.GetInstance().RemoveButton(this);
		exSprite[] componentsInChildren = base.transform.GetComponentsInChildren<exSprite>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			exSprite exSprite = componentsInChildren[i];
			exSprite.enabled = false;
		}
	}

	public override void Down()
	{
		base.transform.localScale = Vector3.one * 1.1f;
	}

	/// <summary>
	/// Description goes to Terms, then Confirm. Confirm calls Skip and moves to ThankYou on true or
	/// NoMoney on false. NoMoney, ThankYou and Success all return to Description.
	/// </summary>
	public override void Click()
	{
		this.Out();
		bool flag = true;
		switch (this.scroll.State)
		{
		case MissionScrollState.Description:
			this.scroll.State = MissionScrollState.Terms;
			break;
		case MissionScrollState.Terms:
			this.scroll.State = MissionScrollState.Confirm;
			break;
		case MissionScrollState.Confirm:
			if (this.scroll.CurrentObjective.Skip())
			{
				this.scroll.State = MissionScrollState.ThankYou;
			}
			else
			{
				this.scroll.State = MissionScrollState.NoMoney;
			}
			break;
		case MissionScrollState.ThankYou:
			TaskController.Instance.IdentifyCurrentTasks();
			this.scroll.State = MissionScrollState.Description;
			RSTooltip.Instance.UpdateTasks();
			flag = false;
			break;
		case MissionScrollState.NoMoney:
			this.scroll.State = MissionScrollState.Description;
			break;
		case MissionScrollState.Success:
			TaskController.Instance.IdentifyCurrentTasks();
			this.scroll.State = MissionScrollState.Description;
			RSTooltip.Instance.UpdateTasks();
			flag = false;
			break;
		}
		// Stays true in every state except ThankYou and Success, so only those two skip redrawing
		// the scroll.
		if (flag)
		{
			this.scroll.Show(false);
		}
	}

	public override void Out()
	{
		base.transform.localScale = Vector3.one;
	}

	private void Awake()
	{
		// The scroll is read from the parent, so this button must sit directly under an object
		// that carries inGameScroll.
		this.scroll = base.transform.parent.GetComponent<inGameScroll>();
	}
}
