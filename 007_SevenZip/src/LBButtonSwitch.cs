/*
 * Arrow button that drags the leaderboards half a step while pressed and a full step on click, in
 * opposite directions for Left and Right.
 */
using UnityEngine;

public class LBButtonSwitch : BoxButton
{
	private enum LBSwitchButtonType
	{
		Right,
		Left
	}

	[SerializeField]
	private LBSwitchButtonType type;

	public override void Down()
	{
		base.transform.localScale = Vector3.one * 1.1f;
		LeaderboardManager.Instance.SetUp();
		// Right moves by -0.5 on press and +1 on click; Left moves by +0.5 and -1.
		LeaderboardManager.Instance.MoveLeaderboards(
            (type != LBSwitchButtonType.Left) 
                ? -0.5f 
                :  0.5f);
	}

	public override void Click()
    {
        LeaderboardManager.Instance.MoveLeaderboards(
            type != LBSwitchButtonType.Left 
                ? 1f 
                : -1f);
		// After the move, Out restores the scale and calls Reset.
		Out();
	}

	public override void Out()
	{
        base.transform.localScale = Vector3.one;
		LeaderboardManager.Instance.Reset();
	}
}
