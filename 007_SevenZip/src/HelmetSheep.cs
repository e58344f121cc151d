using UnityEngine;

/// <summary>
/// Turns the player into a sheep rider on request. LevelStart from MainThread, or a call to
/// NeedSheep, sets the static makeSheep flag. The next FixedUpdate with the helmet activated and a
/// Player as current player performs the change and clears the flag. Destroy unregisters from
/// MainThread and clears the flag.
/// </summary>
public class HelmetSheep : HelmetBase, IMainThread
{
	public override string[] GetDescription()
	{
		return this.description;
	}

	public static void NeedSheep()
	{
		HelmetSheep.makeSheep = true;
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		if (firstInit && MainThread.GetInstance() != null)
		{
			MainThread.GetInstance().AddListener(this);
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (MainThread.GetInstance() != null)
		{
			MainThread.GetInstance().RemoveListener(this);
		}
		HelmetSheep.makeSheep = false;
	}

	private void FixedUpdate()
	{
		// While the current player is not a Player, nothing happens and the flag stays set until a
		// later step can convert.
		if (isHelmetActivated && MainThread.GetInstance() != null && HelmetSheep.makeSheep && GameInfo.GetInstance().Player is Player)
		{
			(GameInfo.GetInstance().Player as Player).ChangeToSheepRider(GameInfo.GetInstance().Player.transform.position, (GameInfo.GetInstance().Player as Player).GetColliderBottom(), PlayerSheepRider.SheepTypeEnum.SHEEP);
			HelmetSheep.makeSheep = false;
		}
	}

	public void LevelStart()
	{
		HelmetSheep.makeSheep = true;
	}

	public void LevelEnd()
	{
	}

	public void PlayerDeath()
	{
	}

	public void PlayerFinish()
	{
	}

	public void PlayerDeathStart()
	{
	}

	[SerializeField]
	private string[] description;

	private static bool makeSheep = false;
}
