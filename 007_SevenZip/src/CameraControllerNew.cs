using UnityEngine;

/// <summary>
/// Moves the game camera after the hero: each LateUpdate the camera sticker of the hero in play says where the
/// camera should be, how it is turned and how far it is zoomed, and the camera goes there as its state says
/// (see CameraControllerState). While ListenStickers is off (the hero's start scenes), the camera stays where
/// SetCameraPosition puts it.
/// </summary>
public class CameraControllerNew : MonoBehaviour
{
	/// <summary>Where the camera stands from the hero at the start of a level.</summary>
	public static readonly Vector3 OFFSET_FROM_PERSEY = new Vector3(7f, 5f, -10f);
	/// <summary>The lowest height of the camera's centre.</summary>
	public const float MinY = 4f;

	/// <summary>The share of the way to its place the camera goes per second in the Lerp state.</summary>
	private const float LERP_SPEED = 5f;

	private static CameraControllerNew instance;
	public static CameraControllerNew Instance { get { return instance; } }

	public static bool ListenStickers = true;
	/// <summary>Where the camera is.</summary>
	public static Vector3 cameraPosition = OFFSET_FROM_PERSEY;

	private static float orthoSize;

	private Camera cam;
	private Transform camTransform;
	private CameraControllerState state = CameraControllerState.Lerp;
	private float zoom = 1f;
	private float timeLerp;
	private float timeLerpLength;
	private Vector2 timeLerpFrom;
	private float timeLerpZoomFrom;

	public Camera Camera { get { return cam; } }

	private void Awake()
	{
		instance = this;
		cam = GetComponent<Camera>();
		camTransform = cam.transform;
		orthoSize = cam.orthographicSize;
		cameraPosition = camTransform.position;
	}

	private void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	public CameraControllerState GetState()
	{
		return state;
	}

	public void SetState(CameraControllerState state)
	{
		this.state = state;
	}

	/// <summary>
	/// The camera goes from where it is to its sticker's place in time seconds, then follows it in the Lerp state.
	/// </summary>
	public void SetOnTimeLerp(float time)
	{
		state = CameraControllerState.TimeLerp;
		timeLerp = 0f;
		timeLerpLength = time;
		timeLerpFrom = cameraPosition;
		timeLerpZoomFrom = zoom;
	}

	/// <summary>
	/// Puts the camera at once at x and y of the position; its depth stays.
	/// </summary>
	public static void SetCameraPosition(Vector3 position)
	{
		cameraPosition = new Vector3(position.x, position.y, cameraPosition.z);
		if (instance != null)
			instance.camTransform.position = cameraPosition;
	}

	/// <summary>
	/// The camera's size without zoom.
	/// </summary>
	public static void SetCameraOrthoSize(float size)
	{
		orthoSize = size;
		if (instance != null)
			instance.cam.orthographicSize = size * instance.zoom;
	}

	/// <summary>
	/// Puts the camera at once where its sticker says.
	/// </summary>
	public static void ForceUpdate()
	{
		if (instance != null)
			instance.Follow(true);
	}

	public void LateUpdate()
	{
		Follow(false);
	}

	private void Follow(bool immediately)
	{
		if (!ListenStickers)
			return;
		Cmp_CameraStickerBase sticker = FindSticker();
		if (sticker == null)
			return;

		Vector2 position = cameraPosition;
		Quaternion rotation = camTransform.rotation;
		float zoomFactor = zoom;
		sticker.GetCameraTransformation(ref position, ref rotation, ref zoomFactor);

		float k = 1f;
		if (!immediately)
		{
			switch (state)
			{
				case CameraControllerState.Lerp:
					k = Mathf.Clamp01(Time.deltaTime * LERP_SPEED);
					break;
				case CameraControllerState.TimeLerp:
					timeLerp += Time.deltaTime;
					float t = timeLerpLength > 0f ? Mathf.Clamp01(timeLerp / timeLerpLength) : 1f;
					position = timeLerpFrom + (position - timeLerpFrom) * t;
					zoomFactor = timeLerpZoomFrom + (zoomFactor - timeLerpZoomFrom) * t;
					if (t >= 1f)
						state = CameraControllerState.Lerp;
					break;
			}
		}

		Vector2 current = cameraPosition;
		position = current + (position - current) * k;
		zoom += (zoomFactor - zoom) * k;

		cameraPosition = new Vector3(position.x, position.y, cameraPosition.z);
		camTransform.position = cameraPosition;
		camTransform.rotation = rotation;
		cam.orthographicSize = orthoSize * zoom;
	}

	/// <summary>
	/// The sticker of the hero in play, or the one that took over the camera last.
	/// </summary>
	private static Cmp_CameraStickerBase FindSticker()
	{
		PlayObject player = GameInfo.GetInstance().Player;
		Cmp_CameraStickerBase sticker = player != null ? player.GetComponentInChildren<Cmp_CameraStickerBase>() : null;
		if (sticker == null)
			sticker = Cmp_CameraStickerBase.currentCameraSticker;
		if (sticker == null || !sticker.gameObject.activeInHierarchy)
			return null;
		return sticker;
	}
}
