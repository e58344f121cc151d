/*
 * Task completed when a combo of at least combo is reported for the configured player type, after
 * a report of exactly 2 has armed it. A report made while another player type is active disarms
 * it.
 */
using UnityEngine;

public class TaskMakeCombo : Task
{
    [SerializeField]
    [HideInInspector]
    private PlayerType playerType;

    public PlayerType Player
    {
        get { return playerType; }
        set { playerType = value; }
    }

    [SerializeField]
    private int combo = 2;

    private bool comboStarted = false;

    /// <summary>
    /// points is the reported combo size. Example: combo 4 with reports 2, 3, 4 completes on 4, but
    /// a lone report of 4 does not, because nothing armed it.
    /// </summary>
    public override void AddPoints(int points)
    {
        if (IsAppropriatePlayer(playerType))
        {
            if (points == 2)
                comboStarted = true;

            if (comboStarted && points >= combo)
                CurrentProgress = 1f;
        }
        else
            comboStarted = false;
    }

    public override void LevelStart()
    {
        base.LevelStart();

        comboStarted = false;
    }
}
