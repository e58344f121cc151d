/*
 * Records the UI camera and its half extents. Awake stores this component as the instance and uses
 * its own Camera, or else the main camera. cameraHeight is the orthographic size and cameraWidth
 * is that height times the aspect, so size 5 at aspect 1.5 gives width 7.5.
 */
using UnityEngine;

public class UIComponentCamera : MonoBehaviour
{
	private static UIComponentCamera instance;
	private static Camera camera = null;
	
	public static UIComponentCamera GetInstance()
	{
		return instance;
	}
	
	public static float cameraWidth { get; private set; }
	public static float cameraHeight { get; private set; }
	
	void Awake()
	{
		instance = this;
		
		camera = GetComponent<Camera>();
		if(camera != null)
		{
			camera.enabled = true;
			// Clearing nothing lets this camera draw over what earlier cameras rendered.
			camera.clearFlags = CameraClearFlags.Nothing;
		}
		
	
		if(camera == null)
			camera = Camera.mainCamera;
		
		cameraHeight = camera.orthographicSize;
		cameraWidth = cameraHeight * camera.aspect;
	}
	
	public static Camera Camera
	{
		get
		{
			// Before Awake has run, the camera is found through the object tagged UI_Camera.
			if(camera == null)
				camera = GameObject.FindGameObjectWithTag("UI_Camera").camera;
			return camera;
		}
	}
	
}
