///
/// Daily Game Prototype
///
/// The map is represented by a item row, what lead the hero to the door.
/// Therefore the map represented by MapItem instances.
///
/// Component which manage a map on screen. This implemented as a singleton.
/// The map parameterized by a distance and the uv length of the tiler should
/// be equal.

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns the strip map: the tiled background scrolls with the run distance and items within the next
/// MAP_DIVISION * MAP_DIVISION_COUNT units slide across it. Shown and hidden through an
/// interpolator that moves the whole container.
/// </summary>
public class MapManager : MonoBehaviour, IInterpolationListener, IListener<PlayerRevivalEvent>, IMainThread, IMapManager, IBattleGermesListener, IGermesListener {
    /// <summary>
    /// Run distance covered by one tile. With three tiles the map spans 1500 units ahead of the
    /// hero.
    /// </summary>
    public const float MAP_DIVISION = 500f;
    public const int MAP_DIVISION_COUNT = 3;
    /// <summary>
    /// Per Z_Index depth step, so an item with Z_Index 3 sits at -0.03 and draws in front of lower
    /// indices.
    /// </summary>
    private const float ITEM_ZOFFSET = -0.01f;

    /// Animations appear/hide used by MapItem instances
    [SerializeField]
    private AnimationCurve mapItemInterCurveShow;
    [SerializeField]
    private AnimationCurve mapItemInterCurveHide;

    /// Intepolation of map over the level.
    [SerializeField]
    private Interpolator interpolator;

    /// Tiler meshes for map's layer and phat, which instantiated
    /// as children at the beggining of execution
    [SerializeField]
    private MeshTiler tilePrefab;
    private MeshTiler tileInstance;

    /// MapItem instance prefabs.
    [SerializeField]
    private MapItem[] mapItemPrefab;
    private bool needToUpdateMapList;
    private List<MapItem> mapItemList;
    private List<MapItem> mapItemListToAdd;
    private List<MapItem> mapItemListToRemove;
    
    /// Indicators of the current background stage
    [SerializeField]
    private GameObject[] stageNumber;

	/// Total world length of the level (model space)
	private float mapWorldLength;
	private float mapDistanceInterval;
	private float distanceTileMulti;

    private MapManagerState mapState;
    private bool isLocked;

    private class MapManagerHolder : IMapManager {
        #region IMapManager Members

        public void MapShow() {
        }

        public bool SubmitMapItemPrefab(MapItem mapItem) {
            return false;
        }

        #endregion

    }

    public static IMapManager Instance { get; private set; }

    static MapManager() {
        Instance = new MapManagerHolder();
    }

    void IListener<PlayerRevivalEvent>.Event(PlayerRevivalEvent eventType) {
        this.MapShow();
    }
	
	private void Awake () {
        this.needToUpdateMapList = false;
		// Visible distance window, 500 * 3 = 1500 units. Item positions are divided by this to get
		// a 0..1 fraction of the strip.
		this.mapDistanceInterval = MapManager.MAP_DIVISION * MAP_DIVISION_COUNT;
        
        // Replaces the static placeholder. Only the most recently awakened MapManager is reachable
        // through Instance.
        MapManager.Instance = this;
        this.mapState = MapManagerState.NONE;
	}
	
	private void Start () {
        MainThread.GetInstance().AddListener(this);
		//prepare map (tiles and interpolated appearing/hiding)
		this.BuildMap();
        // The map starts hidden. MapShow only animates it in from OffScreen or OnHide.
        this.SetState(MapManagerState.OffScreen);
	}
	
    private void BuildMap() {
        Transform container = this.transform;

		//create tiles
		this.tileInstance = (MeshTiler)Instantiate(this.tilePrefab);
        // Tiles must sit on the UI camera layer. Copies made in BuildMapLine are cloned from this
        // instance and inherit the layer.
        this.tileInstance.gameObject.layer = LayerMask.NameToLayer ( "UI_Components" );
        this.tileInstance.transform.parent = container;
        // The returned vector is the far corner of the tile row, and it is used below to anchor
        // the container to the screen.
        Vector3 max = MapManager.BuildMapLine(MAP_DIVISION_COUNT, tileInstance, container);
        // The template is hidden. Only the copies made by BuildMapLine stay visible.
        this.tileInstance.gameObject.SetActiveRecursively(false);
		//drop unused in level instances
        this.mapItemList = new List<MapItem>();
        this.mapItemListToAdd = new List<MapItem>();
        this.mapItemListToRemove = new List<MapItem>();
		int count = mapItemPrefab.Length;
		for (int i = 0; i < count; ++i) {
			// Lists must exist before this loop because items may report back through
			// MapItemUpdated while being set up.
			this.SubmitMapItemPrefab(this.mapItemPrefab[i]);
		}


        // Viewport point (0.85, 0.915) at depth 20 is where the right end of the strip is
        // anchored. Subtracting max makes the row end there.
        Vector3 position = UIComponentCamera.GetInstance().camera.ViewportToWorldPoint(new Vector3(0.85f,0.915f,20f));
        position -= max;
        container.transform.position = position;
        this.mapWorldLength = max.x;
        // Converts run distance to world length. For example, a strip 6 units wide gives 6 / 1500
        // = 0.004 per unit of run.
        this.distanceTileMulti = this.mapWorldLength/this.mapDistanceInterval;



        // Hidden pose is 2 units above the shown pose, so showing slides the map down into place.
        this.interpolator.SetFrom(position + new Vector3(0, 2));
        this.interpolator.SetTo(position);
        this.interpolator.SetListener(this);
    }

    /// <summary>
    /// Adds new prefab which would be shown in the level
    /// </summary>
    /// <param name="mapItemPrefab"></param>
    /// <returns></returns>
    public bool SubmitMapItemPrefab(MapItem mapItemPrefab) {
        // The prefab itself is never placed. Only the instance it builds, plus any extra items, go
        // through InitMapItem.
        MapItem mapItem = mapItemPrefab.BuildInstance();
        this.InitMapItem(mapItem);
        //init additional terfab instances, which could be provided by childs
        MapItem[] mapItemMore = mapItemPrefab.BuildMapItems();
        if (mapItemMore != null) {
            for (int i = 0, count = mapItemMore.Length; i < count; ++i) {
                this.InitMapItem(mapItemMore[i]);
            }
        }
        
        // Always reports success. Only the placeholder holder returns false.
        return true;
    }
    
    /// <summary>
    /// Initialize a map item instance
    /// </summary>
    /// <param name="mapItem"></param>
    private void InitMapItem(MapItem mapItem) {
        if (mapItem != null) {
            // Items stay inactive until the run reaches them. They get listed later through
            // MapItemUpdated.
            mapItem.SetMap(this, mapItem.Z_Index * ITEM_ZOFFSET);
            mapItem.SetupInterpolator(mapItemInterCurveHide, mapItemInterCurveShow);
            mapItem.gameObject.SetActiveRecursively(false);
        }
    }

    /// Calculate the width of the map
    private static Vector3 BuildMapLine(int lenght, MeshTiler tileInstance, Transform container) {
        //calculate position
        Bounds bounds = tileInstance.GetBounds();
        Vector3 max = new Vector3();
        // These x and y are overwritten by the loop position before return. Only the returned
        // position is used.
        max.x = bounds.size.x/UIComponentCamera.cameraWidth;
        max.y = bounds.size.y/UIComponentCamera.cameraHeight;
	    
        float right = 0;
        int count = lenght + 1;
	    
        Vector3 position = new Vector3();
        position.z = 0.01f;
        float step = bounds.size.x;
        for (int index = 1; index < count; ++index) {
            MeshTiler instance = (MeshTiler)Instantiate(tileInstance);
            // right is always zero here, so tiles sit at 0, step, 2*step and so on.
            instance.transform.position = position - new Vector3(right, 0, 0);
            instance.transform.parent = container;
            position.x += step;
        }
        
        position.x -= right;
        return position;
    }
    
    private void Update() {
        //update iterpolated device position on map
        switch(this.mapState) {
            case MapManagerState.OnShowUp:
            case MapManagerState.OnScreen:
                break;
        }

        //update position of items in the map
        this.UpdateMapItem();

        //update parameters of the layer and the path
        this.tileInstance.SetUVPose(new Vector2(GameInfo.GetInstance().GetRun()*this.distanceTileMulti, 0));
    }

    /// Update position of items on the map. Check and remove finished items.
    private void UpdateMapItem() {
        //update list of the items if needed
        this.UpdateMapList();
        
        //get position of the last map item
        float distanceLast = this.GetCurrentDistance();
        // Right edge of the last pushable item placed this frame. Later pushable items are kept
        // from overlapping it.
        float lastPos = float.MinValue;
        
        //cach length
        int count = this.mapItemList.Count;
        for (int i = 0; i < count; ++i) {
            MapItem mapItem = this.mapItemList[i];
            
            //calculate position of the item on the map
            float position = (mapItem.Distance - distanceLast)/this.mapDistanceInterval;
            if (position > 0) {
                
                //non zero value
                if (position < 1) {
                    //distance less then total length of the level - there is still a movement of the map
                    //there is we must know the length of the icon model
                    Vector2 size = mapItem.Bounds;
                    float worldPosition = position*mapWorldLength;
                    //check if items should shwon on pushed position
                    if (mapItem.IsPushable) {
                        // Bounds.x is used as the left extent and Bounds.y as the right extent. An
                        // item ending before lastPos is moved so it starts there.
                        if (worldPosition + size.x < lastPos) {
                            worldPosition = lastPos - size.x;
                        }
                        lastPos = worldPosition + size.y;
                    }
                    
                    //check if item should be placed and start showing up (if its inactive)
                    if (!mapItem.isOnMap) {
                        mapItem.SetOnMap(worldPosition);
                    } else {
                        //item already on the map. update its position to interpolate
                        mapItem.SetPosition(worldPosition);
                    }
                } //else zero for further calculations and item should finish there
                
            } else if (mapItem.isOnMap) {
                //map item already on the map, player run over it, remove it from
                //and hide
                mapItem.RemoveFromMap(false);
            }
        }
    }
    
    /// Check if list of the items needs update
    private void UpdateMapList() {
        //it actually doesn't happen often
        if (this.needToUpdateMapList == false) {
            return;
        }
        
        //remove accumulated items from the list
        if (this.mapItemListToRemove.Count > 0) {
            // A fresh filtered list is built instead of removing in place.
            List<MapItem> resultList = new List<MapItem>(this.mapItemList.Count);
            int countOut = this.mapItemList.Count;
            for (int i = 0; i < countOut; ++i) {
                MapItem mapItem = this.mapItemList[i];
                if (!this.mapItemListToRemove.Contains(mapItem)) {
                    resultList.Add(mapItem);
                }
            }
            this.mapItemList = resultList;
        }
        
        if (this.mapItemListToAdd.Count > 0) {
            int countIn = this.mapItemListToAdd.Count;
            for (int i = 0; i < countIn; ++i) {
                MapItem mapItem = this.mapItemListToAdd[i];
                // Removal wins over an add queued in the same batch. Items already listed are not
                // added twice.
                if (!this.mapItemListToRemove.Contains(mapItem) && !this.mapItemList.Contains(mapItem)) {
                    this.mapItemList.Add(mapItem);
                }
            }
        }
        
        //sort the list for best performance at Update method
        this.mapItemList.Sort();
        
        //clear flags
        this.needToUpdateMapList = false;
        this.mapItemListToRemove.Clear();
        this.mapItemListToAdd.Clear();
    }

    /// pubic interface called by IMapItem instances to perform update 
    public void MapItemUpdated(MapItem mapItem, MapItemEvent mapItemEvent) {
        switch(mapItemEvent) {
            case MapItemEvent.Activated:
            case MapItemEvent.DistanceChanged: {
                float from = this.GetCurrentDistance();
                float to = from + this.mapDistanceInterval;
                float distance = mapItem.Distance;
                // Items already passed by the hero are never queued. An item further than the
                // window is still queued and simply waits off the strip.
                if (distance > from) {
                    //item shown
                    if (!this.mapItemListToAdd.Contains(mapItem)) {
                        // Cancels a pending removal so a hide followed by a reactivation in one
                        // frame keeps the item.
                        this.mapItemListToRemove.Remove(mapItem);
                        this.mapItemListToAdd.Add(mapItem);
                        this.needToUpdateMapList = true;
                    }
                    if (distance > to) {
                        //its last item
                    }
                } //done
                break;
            }
            case MapItemEvent.Deactivated:
            case MapItemEvent.Hided: {
                this.mapItemListToAdd.Remove(mapItem);
                this.mapItemListToRemove.Add(mapItem);
                this.needToUpdateMapList = true;
                break;
            }
        }
    }
    
    /// Distance of the hero run
    private float GetCurrentDistance() {
        return GameInfo.GetInstance().GetRun();
    }

    /// <summary>
    /// Does nothing while locked (a boss fight is in progress), when there are no items, or when
    /// already showing. Pending list changes are applied first so the empty check is current.
    /// </summary>
    public void MapShow() {
        Debug.Log ( "MapShow" );

        //if there no items or locked
        this.UpdateMapList();
        if (this.mapItemList.Count == 0 || this.isLocked) {
            return;
        }
        switch(this.mapState) {
            case MapManagerState.OnShowUp:
            case MapManagerState.OnScreen:
			{
                return;
            }
            default:
			{
                this.SetState(MapManagerState.OnShowUp);
                this.interpolator.SetState(InterpolationState.ShowUp);
                interpolator.Play();
                BackgroundStage curStage = BackgroundStageController.Instance.CurrStage;
                // Any stage other than SECOND or THIRD shows the first indicator.
                int activeStageNumber = 0;
                if ( curStage == BackgroundStage.SECOND )
                    activeStageNumber = 1;
                else if ( curStage == BackgroundStage.THIRD )
                    activeStageNumber = 2;
                for ( int i=0; i<stageNumber.Length; ++i )
                {
                    if ( i == activeStageNumber )
                        stageNumber[i].SetActiveRecursively(true);
                    else
                        stageNumber[i].SetActiveRecursively(false);
                }
                return;
            }
        }
    }

    /// <summary>
    /// Only acts from OnShowUp or OnScreen. immediatly jumps the interpolator to its end, so
    /// InterpolationEnd sets OffScreen at once.
    /// </summary>
    private void MapHide(bool immediatly) {
        switch(this.mapState) {
            case MapManagerState.OnShowUp:
            case MapManagerState.OnScreen:
			{
                this.SetState(MapManagerState.OnHide);
                this.interpolator.SetState(InterpolationState.Hide);
                interpolator.Play();
                if (immediatly) {
		            interpolator.ForceToFinish();
                }
                break;
            }
        }
    }

    private void OnDestroy() {
        // Restores the placeholder so callers never reach a destroyed component.
        MapManager.Instance = new MapManagerHolder();
    }

    public void LevelStart() {
        // Listeners are added on every level start. Their de-duplication depends on those
        // registries.
        Cmp_BattleGermesGame.Instance.AddListener ( this );
        Cmp_GermesControl.AddListener ( this );
        PlayerRevivalAnimation.AddListener(this);

        // A lock left over from an unfinished boss fight is cleared at level start.
        this.Unlock();
        switch(this.mapState) {
            case MapManagerState.OnShowUp:
            case MapManagerState.OnScreen:
                this.MapHide(true);
                break;
        }

        int countOut = this.mapItemList.Count;
        for (int i = 0; i < countOut; ++i) {
            // Items are removed without animation since the level restarts. The queued add and
            // remove lists are not cleared here.
            this.mapItemList[i].RemoveFromMap(true);
        }
        this.mapItemList.Clear();
    }
    
    public void LevelEnd() {
        this.MapHide(false);
    }

    public void PlayerDeath() {
    }

    public void PlayerFinish() {
    }

    public void PlayerDeathStart() {
        this.MapHide(false);
    }
    
    #region IBattleGermesListener implementation
    public void BattleGermesEvent (Cmp_BattleGermesGame.BattleEvent battleEvent, object data)
    {
        switch(battleEvent)
        {
        case Cmp_BattleGermesGame.BattleEvent.Ready:
            MapHide(false);
            break;
        case Cmp_BattleGermesGame.BattleEvent.Over:
            // For Over, data carries the result as a boxed int cast to BattleEvent. Only Win and
            // Final bring the map back.
            Cmp_BattleGermesGame.BattleEvent battle = (Cmp_BattleGermesGame.BattleEvent)((int)data);
            switch(battle)
            {
            case Cmp_BattleGermesGame.BattleEvent.Win:
            case Cmp_BattleGermesGame.BattleEvent.Final:
                Unlock();
                MapShow();
                break;
           }
           break;
        }
    }
    #endregion

    /// IInterpolationListener
    public void InterpolationEnd(InterpolationState state, Interpolator interpolator) {
        switch(state) {
            case InterpolationState.ShowUp:
                this.SetState(MapManagerState.OnScreen);
                break;
            case InterpolationState.Hide:
                this.SetState(MapManagerState.OffScreen);
                break;
        }
    }

    /// Sets current state of the map manager
    private void SetState(MapManagerState state) {
        this.mapState = state;
    }

    /// Receives the event from the game to determine
    /// if the jumper was catched and we must show up the map
    public void GermesEvent ( GermesState germesState, object obj )
    {
        switch (germesState)
        {
            // Catching the flyer starts the boss fight. The map hides and stays locked until the
            // battle reports Win or Final.
            case GermesState.CatchFly:
                this.MapHide ( false );
                this.Lock ();
                break;
    
            // Hidden does not unlock, so the map stays off while a lock is held.
            case GermesState.Hidden:
                this.MapShow ();
                break;
        }
    }

    /// Lock the manager to not to show map 
    /// until the boss battle having been fineshed
    private void Lock () {
        this.isLocked = true;
    }

    /// Unlock the manager to show map at any time
    private void Unlock () {
        this.isLocked = false;
    }
}
