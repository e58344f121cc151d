/*
 * Base component that broadcasts PerseyStartEvent values through one static listener list shared
 * by every instance and subclass. Initialize is sealed: it sets the market flag, runs the subclass
 * hook, then sends Start.
 */
using UnityEngine;

public class PerseyStartComp : ComponentBase
{
	#region variables
	/// <summary>
	/// Static, so a listener added once hears events from every instance.
	/// </summary>
	static ListenerOperator<PerseyStartEvent> listenerOp;
	#endregion
	#region properties
	public bool isCanOpenMarket
	{
		get;
		protected set;
	}
	#endregion
	#region constructors
	static PerseyStartComp()
	{
		listenerOp = new ListenerOperator<PerseyStartEvent>();
	}
	#endregion
	#region methods
	public override sealed void Initialize (bool firstInit)
	{
		isCanOpenMarket = true;
		InitializeLocal(firstInit);
		
		// Start is sent only on later Initialize calls, never on the first one.
		if (!firstInit)
			SendEvent(PerseyStartEvent.Start);
	}
	
	protected virtual void InitializeLocal (bool firstInit){}
	protected virtual void Awake()
	{
		thisTransform = transform;
	}
	
	public static void AddListener( IListener<PerseyStartEvent> listener )
	{
		listenerOp.AddListener( listener );
	}
	
	public static void RemoveListener( IListener<PerseyStartEvent> listener )
	{
		listenerOp.RemoveListener( listener );
	}
	
	protected void SendEvent(PerseyStartEvent perseyStartEvent)
	{
		listenerOp.SendEvent(perseyStartEvent);
	}
	#endregion	
	
	protected Transform thisTransform;
	
	public virtual void CloseMarket()
	{
	}
	
	public virtual void OpenMarket()
	{
	}
}
