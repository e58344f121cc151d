/*
 * Spawns a happy sheep ahead of the player once per run-distance period. FixedUpdate compares the
 * run distance with the last spawn mark and does nothing on the frozen background. Registration
 * with MainThread lets LevelStart reset the mark.
 */
using UnityEngine;

public class HelmetHappySheep : HelmetBase, IMainThread
{
	[SerializeField]
	private	string[] description;

	[SerializeField]
	private int metersPeriod = 1000;

	#region implemented abstract members of HelmetBase

	public override string[] GetDescription ()
	{
		return description;
	}

	/// <summary>
	/// Static, so all instances share one mark, and it carries over between levels until LevelStart
	/// or a first initialization resets it.
	/// </summary>
	private static float lastMeters = 0;

	public override void Initialize (bool firstInit)
	{
		base.Initialize (firstInit);

		if (firstInit)
		{
			lastMeters = 0;
		}

		if (MainThread.GetInstance () != null)
		{	
			MainThread.GetInstance ().AddListener (this);
		}
	}

	public void LevelStart ()
	{
		lastMeters = 0;
	}

	public void LevelEnd ()
	{
	}

	public void PlayerDeath ()
	{
	}

	public void PlayerFinish ()
	{
	}

	public void PlayerDeathStart ()
	{
	}

	void FixedUpdate()
	{
		if (isHelmetActivated) {
			if (BackgroundController.Instance.CurrentBG != BackgroundType.FROZEN)
        	{
				Vector3 pos = GameInfo.GetInstance ().Player.PlayTransform.position;
				float position = GameInfo.GetInstance ().GetRun ();
				// Example with the default period 1000: a spawn at run 1003.2 moves the mark
				// there, so the next spawn waits until run 2003.2 or later.
				if (position - lastMeters >= metersPeriod)
				{
					lastMeters = position;
                    // The sheep appears 50 units ahead of the player's current position on x.
                    PlayObjectStorage.GetInstance().CreatePlayObjectByName ("_obstacles/SheepHappy", pos + new Vector3 (50, 0), Quaternion.identity, null);
				}
			}
		}
	}

	public override void Deactivate ()
	{
		base.Deactivate ();
	}
	#endregion
}
