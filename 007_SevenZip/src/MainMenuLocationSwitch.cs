using UnityEngine;

/// <summary>
/// The strip of locations in the main menu, one cell wide each, in LocationType order. A drag
/// across the screen scrolls it; on release it settles on the nearest location, which becomes the
/// chosen one (DataTransKey.NextLocation). Drags start only while the button listener is on and the
/// touch is not on a button.
/// </summary>
public class MainMenuLocationSwitch : MonoBehaviour
{
	private const string UI_CAMERA_TAG = "UI_Camera";

	private static MainMenuLocationSwitch instance;

	/// <summary>
	/// Width of one location in world units; 0 takes the UI camera's view width.
	/// </summary>
	[SerializeField]
	private float cell = 0f;

	/// <summary>
	/// How fast the strip settles, as a share of the distance per second.
	/// </summary>
	[SerializeField]
	private float settleSpeed = 8f;

	private Camera cam;

	/// <summary>
	/// Scroll in cells: the location with this index is at screen centre when it is whole.
	/// </summary>
	private float position;

	private int target;

	private bool dragging;

	private float dragStartX;

	private float dragStartPosition;

	public static MainMenuLocationSwitch Instance
	{
		get { return instance; }
	}

	public float Cell
	{
		get { return cell; }
	}

	/// <summary>
	/// How far the strip is between two locations, from 0 up to 1; 0 when it rests on one.
	/// </summary>
	public float AnimationWeight
	{
		get { return position - Mathf.Floor(position); }
	}

	/// <summary>
	/// The location drawn at this world x; past either end of the strip, the end location.
	/// </summary>
	public LocationType LocationByPosition(float x)
	{
		int index = Mathf.RoundToInt(position + x / cell);
		return (LocationType)Mathf.Clamp(index, 0, LocationManager.LOCATION_COUNT - 1);
	}

	private void Awake()
	{
		instance = this;
		cam = GameObject.FindGameObjectWithTag(UI_CAMERA_TAG).camera;
		if (cell <= 0f)
		{
			cell = cam.orthographicSize * cam.aspect * 2f;
		}
		// Opens on the location chosen last, the first one when none was.
		LocationType location;
		if (!DataTransporter.TryGetData(DataTransKey.NextLocation, out location))
		{
			location = LocationType.Stadion;
		}
		target = (int)location;
		position = target;
		DataTransporter.SetData(DataTransKey.NextLocation, location);
	}

	/// <summary>
	/// The play button follows the chosen location from now on.
	/// </summary>
	private void Start()
	{
		MainMenuPlayButton.UpdateButtonStage();
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	/// <summary>
	/// Runs after the listener's Update, so a touch on a button is known by now.
	/// </summary>
	private void LateUpdate()
	{
		BoxButtonListener listener = BoxButtonListener.GetInstance();
		if (InputSwitcher.GetPointerDown(0) && listener != null && listener.enabled && !listener.IsTouchOnGUI)
		{
			dragging = true;
			dragStartX = PointerX();
			dragStartPosition = position;
		}

		if (dragging)
		{
			position = Mathf.Clamp(dragStartPosition - (PointerX() - dragStartX) / cell, 0f, LocationManager.LOCATION_COUNT - 1);
			if (InputSwitcher.GetPointerUp(0))
			{
				dragging = false;
				int settled = Mathf.RoundToInt(position);
				if (settled != target)
				{
					target = settled;
					DataTransporter.SetData(DataTransKey.NextLocation, (LocationType)target);
				}
			}
		}
		else if (position != target)
		{
			position = Mathf.Lerp(position, target, Mathf.Min(1f, settleSpeed * Time.deltaTime));
			if (Mathf.Abs(position - target) < 0.001f)
			{
				position = target;
			}
		}
	}

	private float PointerX()
	{
		return cam.ScreenToWorldPoint((Vector3)InputSwitcher.GetPointerPosition(0)).x;
	}
}
