/*
 * Controller kept disabled except right after a level start with the static FlyEnabled flag set;
 * the flag is consumed, and Update turns the component off again on its first frame.
 */
using UnityEngine;

public class FM2_QuickStartController : FM2_Controller 
{
	public static bool 	FlyEnabled;
	public static float FlyMeters = 200;

	#region Editor, MonoBehaviour callback, Debug and QA

	void Awake()
	{
		base.enabled = false;
	}

	public override void Execute_LevelStart()
	{
		base.Execute_LevelStart();

		if(!FlyEnabled)
			return;

		FlyEnabled = false;

		base.enabled = true;

		Debug.Log("Fucking Market 2 Test - QuickStart PowerUp Executed (" + FlyMeters + " meters)");
	}

	void Update()
	{
		base.enabled = false;
	}
	#endregion

}
