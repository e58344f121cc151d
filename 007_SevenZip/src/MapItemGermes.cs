/*
 * Map marker driven by actor events. It registers for level callbacks in Awake, then subscribes to
 * actor and battle events at LevelStart. Actor events tell the map to activate the marker, to
 * deactivate and hide it, or to move it to the distance the actor controller reports.
 * prevGermesState is remembered so that a distance recalculation arriving right after RunAway or
 * TeaseAway is ignored. Distance reports -1 while no controller exists.
 */
using UnityEngine;

public class MapItemGermes : MapItemMesh, IMainThread, IBattleGermesListener, IGermesListener
{
	[SerializeField]
	private Mesh germesFaceBeaten;
	
	private bool setPositionToZero = false;
	protected override void OnMap()
	{
		base.OnMap();
		if (setPositionToZero)
		{	
		}
	}
	
	protected override void Awake ()
	{	
		base.Awake();
        
        // base.Awake has already read the bounds from the mesh present before this swap.
        if (MarketVisualModel.IsDiscont)
        {
            GetComponent<MeshFilter>().sharedMesh = germesFaceBeaten;
        }
		
		MainThread.GetInstance().AddListener(this);

	}
	
	/// <summary>
	/// Last value copied from the controller's CurrentShowUpDistance; it stays 0 until the first
	/// recalculation is accepted.
	/// </summary>
	private float distance = 0;
	
	public override float Distance
	{
		get 
		{
			if(Germes.GermesController == null)
				return -1;
			else
				return distance; 
		}
	}
	
	private GermesState prevGermesState;
	
	public void LevelStart()
	{
		Cmp_GermesControl.AddListener(this);
		Cmp_BattleGermesGame.Instance.AddListener(this);
		// Reset so the first distance recalculation of a level is never skipped.
		prevGermesState = GermesState.NONE;
	}
	
	public void LevelEnd()
	{
	}
	
	public void PlayerDeath()
	{
	}
	
	public void PlayerFinish()
	{
	}
	
	public void PlayerDeathStart()
	{		
	}
	
	public void GermesEvent(GermesState germesState, object obj)
	{
		switch (germesState)
		{
            case GermesState.Enabled:
            {
			    mapInstance.MapItemUpdated(this, MapItemEvent.Activated);
                break;
            }
            case GermesState.Disabled:
            case GermesState.CatchFly:
            case GermesState.TeaseIn:
            {
                mapInstance.MapItemUpdated(this, MapItemEvent.Deactivated);
                // Animated hide, so the map receives Deactivated now and Hided later, when Hide
                // runs.
                RemoveFromMap(false);
                break;
            }
            case GermesState.FlyAway:
            case GermesState.RunAway:
            case GermesState.TeaseAway:
            {
                if (Germes.IsEnable())
                {
                    setPositionToZero = true;
                }
                break;
            }
            case GermesState.ShowUpDistanceRecalcualted:
            {
                // Example: RunAway followed by ShowUpDistanceRecalcualted keeps the old distance,
                // while Enabled followed by it copies the new one and notifies the map.
                switch (prevGermesState)
                {
                    case GermesState.RunAway:
                    case GermesState.TeaseAway:
                    {
                        break;
                    }
                    default:
                    {
                        distance = Germes.GermesController.CurrentShowUpDistance;

                        mapInstance.MapItemUpdated(this, MapItemEvent.DistanceChanged);
                        break;
                    }
                }
                break;
            }
        }

        // Stored after the switch so the next event sees this one as its predecessor.
        prevGermesState = germesState;
	}

    public void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data)
    {
        switch (battleEvent)
        {
            case Cmp_BattleGermesGame.BattleEvent.Ready:
            {
                // On Ready the map is told to deactivate the marker, but the marker is not removed
                // from the map here.
                mapInstance.MapItemUpdated(this, MapItemEvent.Deactivated);
                break;
            }
        }
    }
}
