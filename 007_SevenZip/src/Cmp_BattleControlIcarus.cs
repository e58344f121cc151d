using UnityEngine;

/// <summary>
/// The battle flight of the Icarus battle: it climbs like the other battles until Icarus hits the
/// ceiling, and tells its listeners each state it is put in.
/// </summary>
public class Cmp_BattleControlIcarus : Cmp_BattleControl
{
	public enum State
	{
		Fly,
		Hit
	}

	private ListenerOperator<State> listenerOp = new ListenerOperator<State>();

	private State state;

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		state = State.Fly;
	}

	public void AddListener(IListener<State> listener)
	{
		listenerOp.AddListener(listener);
	}

	public void SetState(State newState)
	{
		state = newState;
		listenerOp.SendEvent(state);
	}

	protected override void Update()
	{
		// After the ceiling hit the battle stops climbing.
		if (state == State.Fly)
		{
			base.Update();
		}
	}
}
