/*
 * Task driven by the Hermes battle mini-game. It listens to Cmp_BattleGermesGame from LevelStart
 * to LevelEnd and turns Ready, Damage and Win events into action codes for AddPoints. The Catch
 * type counts each catch. Beat types count a win only after a catch, and BeatWithoutDamage also
 * voids that catch when damage is reported. Progress is the counted total over count.
 */
using UnityEngine;

public class TaskHermes : Task, IBattleGermesListener
{
	/// <summary>
	/// Event codes passed to AddPoints as its points argument, not point amounts.
	/// </summary>
	public static class Action
	{
		public const int Catch = 0;
		public const int DamageToPersey = 1;
		public const int Win = 2;
	}

	private enum Type
    {
        Catch,
        Beat,
        BeatWithoutDamage,
    }

    [SerializeField]
    private Type type;

    [SerializeField]
    private int count = 1;

    private int currentCount = 0;

    /// <summary>
    /// Set by a catch for Beat types and cleared by damage for BeatWithoutDamage; a win counts only
    /// while it is true.
    /// </summary>
    private bool isBattle = false;

    void IBattleGermesListener.BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data)
    {
        switch (battleEvent)
        {
            case Cmp_BattleGermesGame.BattleEvent.Ready:
                AddPoints(Action.Catch);
                break;

            case Cmp_BattleGermesGame.BattleEvent.Damage:
                AddPoints(Action.DamageToPersey);
                break;

            case Cmp_BattleGermesGame.BattleEvent.Win:
                AddPoints(Action.Win);
                break;
        }
    }

    private void AddPoint()
    {
        if (currentCount < count)
        {
            // Clamped to count; with count 3, progress goes 1/3, 2/3, 1 and then stays.
            currentCount = Mathf.Min(currentCount + 1, count);
            CurrentProgress = (float)currentCount / (float)count;
        }
    }

	public override void AddPoints (int points)
	{
		switch (points)
        {
			case Action.Catch:
                switch (type)
                {
                    case Type.Catch:
                        AddPoint();
                        break;

                    case Type.Beat:
                    case Type.BeatWithoutDamage:
                        isBattle = true;
                        break;
                }
                break;

            case Action.DamageToPersey:
                if (type == Type.BeatWithoutDamage)
                    isBattle = false;
                break;

            case Action.Win:
                if (type != Type.Catch && isBattle)
                    AddPoint();
                break;
        }
	}

	public override void LevelStart ()
	{
		base.LevelStart ();

		// Rebuilds the counter from saved progress: count 4 with progress 0.5 restarts at 2.
		currentCount = Mathf.RoundToInt(CurrentProgress * count);
		isBattle = false;
        // Paired with RemoveListener in LevelEnd, so events reach the task only during a level.
        Cmp_BattleGermesGame.Instance.AddListener(this);
	}

	public override void LevelEnd ()
	{
		base.LevelEnd ();
        Cmp_BattleGermesGame.Instance.RemoveListener(this);
    }
}
