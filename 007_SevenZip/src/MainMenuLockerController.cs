/*
 * Holds one price string per location, indexed by the LocationType value and preset to $4.99. Each
 * frame it slides two lockers along with the location switch animation.
 */
using UnityEngine;

public class MainMenuLockerController : MonoBehaviour
{
	private static string[] price = {
		"$4.99",
		"$4.99",
		"$4.99",
		"$4.99",
		"$4.99"
	};
	
	private static MainMenuLockerController instance = null;
	
	public static MainMenuLockerController Instance { get { return instance; } }
	
	public Transform currLocker;
	public Transform otherLocker;
	
	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	public static void setPrice(LocationType type, string value)
	{
		int typeInt = (int)type;
		// Values outside the array are ignored on write and read back as N/A.
		if (typeInt >=0 && typeInt < price.Length)
		{
			price[typeInt] = value;
		}
	}
	
	public static string getPrice(LocationType type)
	{
		int typeInt = (int)type;
		if (typeInt >=0 && typeInt < price.Length)
		{
			return price[typeInt];
		}
		return "N/A";
	}
	
	void Update()
	{
		var lpos = currLocker.position;
		// Moves left by the animation weight times one cell; e.g. weight 0.5 and cell 10 put it at
		// x -5 and the other locker one cell to the right, at 5.
		lpos.x = -MainMenuLocationSwitch.Instance.AnimationWeight * MainMenuLocationSwitch.Instance.Cell;
		currLocker.position = lpos;
		
		lpos = otherLocker.position;
		lpos.x = currLocker.position.x + MainMenuLocationSwitch.Instance.Cell;
		otherLocker.position = lpos;
	}
}
