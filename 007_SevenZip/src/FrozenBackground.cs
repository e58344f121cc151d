/*
 * Background that subscribes to battle events while shown and unsubscribes when deactivated. When
 * a battle ends, it asks the background controller to switch to the frozen background.
 */
using UnityEngine;

public class FrozenBackground : BgBase, IBattleGermesListener {
	[SerializeField]
	private float speedCoefReset;
	public FrozenBackground() {
	}
	public override void Activate(bool restart) {
		base.Activate(restart);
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
			BackgroundController.Instance.SwitchBackground(BackgroundType.FROZEN, false, true, null);
		}
	}
}
