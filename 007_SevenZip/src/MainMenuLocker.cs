/*
 * Each frame, places a lock overlay according to the location under its x position, and copies
 * that location's price to the lock button.
 */
using UnityEngine;

public class MainMenuLocker : MonoBehaviour
{
	private Transform selfTransform;
	
	[SerializeField]
	private MainMenuLockButton button;
	
	void Awake()
	{
		selfTransform = transform;
	}
	
	void Update()
	{
		Vector3 localPosition = selfTransform.position;
		
		LocationType type = MainMenuLocationSwitch.Instance.LocationByPosition(localPosition.x);
		
		if (LocationManager.GetState(type) == LocationManager.State.Locked)
		{
			// Locked puts it at y 0; otherwise it is moved to y 100.
			localPosition.y = 0;
		}
		else
		{
			localPosition.y = 100;
		}
		selfTransform.position = localPosition;
		
		button.Price = MainMenuLockerController.getPrice(type);
	}
}
