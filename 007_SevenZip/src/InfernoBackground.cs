/// <summary>
/// Background that listens to battle events only between Show and Deactivate; the Over event is
/// recognised but triggers no action.
/// </summary>
public class InfernoBackground : BgBase, IBattleGermesListener {
	public InfernoBackground() {
	}

	protected override void Show() {
		base.Show();
		Cmp_BattleGermesGame.Instance.AddListener(this);
	}
	protected override void Deactivate() {
		base.Deactivate();
		Cmp_BattleGermesGame.Instance.RemoveListener(this);
	}

	public void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data) {
		if (battleEvent == Cmp_BattleGermesGame.BattleEvent.Over) {
		}
	}
}
