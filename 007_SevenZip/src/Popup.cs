/*
 * Shows a modal, spring-animated popup in front of the camera tagged UI_Camera, backed by a shared
 * full-screen gradient toner quad. Show accepts a popup once, then a coroutine waits for the
 * camera. If this is the first visible popup it pauses the game through Time.timeScale; it then
 * places the popup and toner and starts the grow animation that Update drives. Hide or
 * SetVisibilty start the shrink, whose end calls HideEnd, which reports to PopupManager and
 * destroys the object. OnDestroy then releases the toner, restores time when it is the last popup,
 * and passes resultType and resultInfo to the callback.
 */
using UnityEngine;
using System.Collections;

public class Popup : MonoBehaviour
{
    /// <summary>
    /// Receives the id given to Show, how the popup was clicked or closed, and free text; OnDestroy
    /// invokes it with resultType and resultInfo.
    /// </summary>
    public delegate void OnClick( int popupID, ClickType clickType, string info );

    public enum ClickType{
        IN_POPUP = 0,
        OUT_POPUP = 1,
        ON_BUTTON = 2,
        PRE_BUTTON_CLICK = 3,
		ESCAPE = 4
    };
    
    public enum State
    {
        None,
        OnShow,
        OnHide,
        Hided,
        Showed,
    };
    /// <summary>
    /// Lifecycle is None until the coroutine started by Show finishes, then OnShow, Showed, OnHide
    /// and Hided; Show is refused unless the state is None.
    /// </summary>
    State state = State.None;
    /// <summary>
    /// Half-width and half-height of the clickable area tested by PointInPopup, measured from the
    /// position shifted by boundOffset; signs are ignored.
    /// </summary>
    [SerializeField]
    protected Vector2 boundSize;
    [SerializeField]
    protected Vector2 boundOffset;

    protected TextRenderer textMessage;
    protected OnClick callback;
    protected Camera uiCamera;
    private int id = -1;
    protected int Id { get{ return id; } }
    protected OnClick Callback{ get{ return callback; } }

    /// <summary>
    /// Vertex colours for the upper and lower edges of the toner quad; they are written to the
    /// shared mesh each time a popup shows, so the latest popup's colours win.
    /// </summary>
    [SerializeField]
    protected Color tonerTopColor = new Color( 0, 0, 0, 0.5f );
    [SerializeField]
    protected Color tonerBottomColor = new Color( 0, 0, 0, 0.5f );

	public void SetCallback( OnClick onClick )
	{
		callback = onClick;
	}

    protected virtual void Awake()
    {

    }

    /// <summary>
    /// Spring state for the grow and shrink animation stepped in Update; targetScale is 1 while
    /// showing and 0 while hiding.
    /// </summary>
    private float targetScale = 1;
    private float scaleVelocity = 0;
    private float currentScale = 1;

    /// <summary>
    /// Reported to the callback from OnDestroy; stays ESCAPE with empty info unless a subclass or
    /// NeedIgnoreRestoredParams changes it.
    /// </summary>
    protected ClickType resultType = ClickType.ESCAPE;
    protected string resultInfo = string.Empty;

    /// <summary>
    /// Time scale saved by the first popup to show, restored by OnDestroy when the last one goes.
    /// </summary>
    private static float storedTimeScale = 1f;

    private static GameObject tonerGo;
    private static Mesh tonerMesh;
    private static Material tonerMaterial;
    /// <summary>
    /// Shared by all popups: counts popups that have finished showing; the toner is hidden and time
    /// resumes when it drops back below 1.
    /// </summary>
    private static int tonerShowCounter = 0;

    public static int TonerShowCounter
    {
        get { return tonerShowCounter; }
    }

    /// <summary>
    /// When set, OnDestroy leaves Time.timeScale as it is.
    /// </summary>
    protected bool needIgnoreRestoredParams = false;

    public bool Show( int id )
    {
        if ( state != State.None ) 
            return false;

        // Without a camera tagged UI_Camera the popup destroys itself and Show returns false.
        GameObject cameraGo = GameObject.FindGameObjectWithTag("UI_Camera");
        uiCamera = cameraGo ? (Camera)cameraGo.camera : null;
        if ( uiCamera == null )
        {
            Debug.LogWarning("Popups can't work without UI camera");
            Destroy( gameObject );
            return false;
        }

        this.id = id;
        
        // Starts at zero scale so nothing is visible until the coroutine places the popup and
        // Update grows it.
        SetCurrentScale(0f);
        StartCoroutine(ShowAfterUICameraVisible());
        
        return true;
    }

    protected virtual void OnShow(){
        targetScale = 1;
    }

    protected void SetCurrentScale(float value)
    {
        currentScale = value;
        transform.localScale = new Vector3(currentScale, currentScale, 1);
    }

    /// <summary>
    /// Deferred part of Show: polls every 0.1 seconds until the UI camera is enabled, then pauses
    /// time, positions the popup and toner and starts the grow animation.
    /// </summary>
    private IEnumerator ShowAfterUICameraVisible()
    {
        while (!uiCamera.camera.enabled)
        {
            yield return new WaitForSeconds(0.1f);
        }

        // Only the first popup in a stack saves and zeroes the time scale; nested popups leave the
        // saved value alone so it is restored once.
        if (tonerShowCounter < 1)
        {
            storedTimeScale = Time.timeScale;
            Time.timeScale = 0;
        }

        {
            Vector3 cameraPosition = uiCamera.transform.position;
            // Places the popup 5 units along world z from the camera.
            transform.position = cameraPosition + new Vector3(0, 0, 5);
            transform.localScale = new Vector3(currentScale, currentScale, 1);
        }

        // toner >>
        if (tonerMesh == null)
        {
            tonerMesh = new Mesh();
            // Half-extents of the orthographic view in world units, e.g. orthographicSize 5 with
            // aspect 1.6 gives a quad from (-8,-5) to (8,5); the mesh is built once and keeps this
            // size for later popups.
            Vector3 worldScreenSize = new Vector3(uiCamera.orthographicSize * uiCamera.aspect, uiCamera.orthographicSize);
            tonerMesh.vertices = new Vector3[] { new Vector3(-worldScreenSize.x, -worldScreenSize.y), new Vector3(worldScreenSize.x, -worldScreenSize.y), new Vector3(worldScreenSize.x, worldScreenSize.y), new Vector3(-worldScreenSize.x, worldScreenSize.y) };
            tonerMesh.triangles = new int[] { 0, 1, 2, 2, 3, 0 };
            // Vertices 0 and 1 are the bottom corners and 2 and 3 the top corners, giving a
            // vertical gradient.
            tonerMesh.colors = new Color[] { tonerBottomColor, tonerBottomColor, tonerTopColor, tonerTopColor };
            tonerMesh.RecalculateBounds();
        }
        else
        {
            tonerMesh.colors = new Color[] { tonerBottomColor, tonerBottomColor, tonerTopColor, tonerTopColor };
        }

        if (tonerGo == null)
        {
            // The toner object is created once, kept across scene loads, and afterwards only
            // reactivated.
            tonerGo = new GameObject("popupToner", new System.Type[] { typeof(MeshFilter), typeof(MeshRenderer) });
            tonerGo.GetComponent<MeshFilter>().mesh = tonerMesh;
            MeshRenderer mr = tonerGo.GetComponent<MeshRenderer>();
            mr.castShadows = mr.receiveShadows = false;
            if (tonerMaterial == null)
                tonerMaterial = new Material(Shader.Find("Custom/PopupToner"));
            mr.sharedMaterial = tonerMaterial;
            // Copies this popup's layer so cameras cull the toner the same way as the popup.
            tonerGo.layer = gameObject.layer;
            DontDestroyOnLoad(tonerGo);
        }
        else
        {
            tonerGo.gameObject.SetActiveRecursively(true);
        }

        // Sits 0.5 units beyond the popup along z, further from the camera.
        tonerGo.transform.position = transform.position + new Vector3(0, 0, 0.5f);
        ++tonerShowCounter;
        // toner <<

        SetState(State.OnShow);
        OnShow();
    }

    /// <summary>
    /// Starts the shrink from any state except OnHide and Hided, so repeated calls are ignored;
    /// Update calls HideEnd once the scale falls below 0.001.
    /// </summary>
    public virtual void Hide()
    {
        switch (state)
        {
            case State.None:
            case State.OnShow:
            case State.Showed:
            {
                SetState( State.OnHide );
                targetScale = 0;
                break;
            }
        }
    }

    /// <summary>
    /// Activates or deactivates the whole hierarchy; on reactivation a showing popup replays its
    /// grow animation from zero, while a hiding one finishes at once through HideEnd.
    /// </summary>
    public virtual void SetVisibilty(bool value)
    {
        gameObject.SetActiveRecursively(value);

        if (value)
        {
            switch (state)
            {
                case State.OnShow:
                case State.Showed:
                {
                    targetScale = 1;
                    SetCurrentScale(0)
                    ;
                    SetState(State.OnShow);
                    break;
                }
                case State.OnHide:
                case State.Hided:
                {
                    targetScale = 0;
                    SetCurrentScale(0);
                    HideEnd();
                    break;
                }
            }
        }
    }

    private void SetState( State _state )
    {
        state = _state;
    }

    public virtual bool CanEscape()
    {
        return true;
    }

    /// <summary>
    /// Reports the close to PopupManager and destroys the object; the toner, time scale and
    /// callback are then handled in OnDestroy.
    /// </summary>
    public virtual void HideEnd()
    {
        PopupManager.PopupHided( Id );
        SetState( State.Hided );
        Destroy( gameObject );
    }

    /// <summary>
    /// Marks the popup for a forced close: OnDestroy then keeps the current time scale and reports
    /// ESCAPE with info forceHide.
    /// </summary>
    public void NeedIgnoreRestoredParams()
    {
        needIgnoreRestoredParams = true;
        resultType = Popup.ClickType.ESCAPE;
        resultInfo = "forceHide";
    }

    /// <summary>
    /// Runs for every destroyed popup, shown or not; the counter is clamped at 0, and only the last
    /// popup hides the toner and restores time, to 1 when MainThread has no instance, else to the
    /// saved value. The callback fires last, after time is restored.
    /// </summary>
    protected virtual void OnDestroy()
    {
        SetCurrentScale(0);

        // toner >>
        --Popup.tonerShowCounter;
        if( Popup.tonerShowCounter < 0 ) Popup.tonerShowCounter = 0;
        if( tonerGo && Popup.tonerShowCounter < 1 )
        {
            tonerGo.gameObject.SetActiveRecursively(false);
			Popup.tonerShowCounter = 0;
            
            if (!needIgnoreRestoredParams)
            {
                Time.timeScale = MainThread.GetInstance() == null ? 1 : Popup.storedTimeScale;
            }
        }
        // toner <<

        if ( callback != null )
            callback( Id, resultType, resultInfo );
    }

    /// <summary>
    /// Empty hook for subclasses; PopupDesk reads mouse input here.
    /// </summary>
    public virtual void Process()
    {

    }

    /// <summary>
    /// Stepped once per frame without deltaTime, so the animation still runs while Time.timeScale
    /// is 0.
    /// </summary>
    protected void Update() {
        switch (state)
        {
            case State.OnShow:
            case State.OnHide:
            {
                // Damped spring: going from 0 toward 1, the first frame gives velocity 0.1 × 0.7 =
                // 0.07 and scale 0.07; velocity keeps 70% each frame, so the scale overshoots a
                // little and converges on the target.
                scaleVelocity += (targetScale - currentScale) * 0.1f;
                scaleVelocity *= 0.7f;
                currentScale += scaleVelocity;

                transform.localScale = new Vector3(currentScale, currentScale, 1);

                switch (state)
                {
                    case State.OnShow:
                    {
                         // Switches to Showed only when the scale equals 1 exactly.
                         if (currentScale == 1)
                         {
                             SetState(State.Showed);
                         }

                        break;
                    }

                    case State.OnHide:
                    {
                        // Near zero counts as hidden, since the spring only approaches 0.
                        if (currentScale < 0.001f)
                        {
                            HideEnd();
                        }

                        break;
                    }
                }
                break;
            }
        }

        // While MainThread has no instance, each live popup holds the time scale at 0 every frame.
        if ( MainThread.GetInstance() == null )
        {
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Moves this object and every descendant, inactive ones included, to the UI_Components layer.
    /// </summary>
    protected void UpdateLayerMask(){
        Transform[] objects = GetComponentsInChildren<Transform>(true);
        
        for (int i = 0, max = objects.Length; i < max; ++i )
        {
            objects[i].gameObject.layer = LayerMask.NameToLayer("UI_Components");
        }
    }

    /// <summary>
    /// Axis-aligned test with boundSize as half-extents: position (0,0), offset (0,1) and size
    /// (2,1) accept x from -2 to 2 and y from 0 to 2, edges included; z is ignored.
    /// </summary>
    protected bool PointInPopup( Vector3 point )
    {
        Vector3 center = transform.position + new Vector3(boundOffset.x, boundOffset.y);
        Vector3 size = new Vector3(MathUtil.Abs(boundSize.x), MathUtil.Abs(boundSize.y));

        return (point.x >= center.x - size.x && point.x <= center.x + size.x && point.y >= center.y - size.y && point.y <= center.y + size.y);
    }

    /// <summary>
    /// Default returns the rect unchanged for subclasses to override.
    /// </summary>
    public virtual Rect GUIDrawButton(Rect rect)
    {
        return rect;
    }
}
