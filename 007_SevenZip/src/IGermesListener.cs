using UnityEngine;

// Интерфейс для слушателей классов, в которых
// могут происходить события какого-то из состояний germesState.
public interface IGermesListener
{
	/// <summary>
	/// obj is untyped and what it holds depends on germesState, so handlers cast per state.
	/// </summary>
	void GermesEvent(GermesState germesState, object obj);
}
