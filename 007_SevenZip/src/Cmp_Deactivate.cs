/*
 * Returns the play object to storage once it is off-screen and more than 25 units left of or below
 * the main camera. Visibility callbacks toggle enabled, so FixedUpdate runs only while invisible.
 */
using UnityEngine;

public class Cmp_Deactivate : ComponentBase
{
	private const float LEFT_LINE = 25f;
	private const float BOTTOM_LINE = 25f;
	
	private Transform cam;
	private Transform selfTransform;
	private PlayObjectStorage storage;
	
	public override void Initialize(bool firstInit)
    {
		if (firstInit)
		{
			cam = Camera.mainCamera.transform;
			selfTransform = playObject.transform;
			storage = PlayObjectStorage.GetInstance();
		}
		
		enabled = false;
	}
	
	private void OnBecameVisible()
	{
		enabled = false;
	}
	
	private void OnBecameInvisible()
	{
		enabled = true;
	}
	
	private void FixedUpdate()
	{
		// For example, with the camera at x 100, an object at x 74 (74 + 25 < 100) is deactivated.
		if (selfTransform.position.x + LEFT_LINE < cam.position.x ||
			selfTransform.position.y + BOTTOM_LINE < cam.position.y)
		{
			storage.DeactivatePlayObject(playObject);
		}
	}
}
