/*
 * Keeps a static isEquiped flag true while an instance exists: Awake, Start and Update set it, and
 * OnDestroy clears it. Initialize does not call the base, and the IMainThread callbacks do
 * nothing.
 */
using UnityEngine;

public class HelmetBackground : HelmetBase, IMainThread
{
	static public bool isEquiped = false;

	[SerializeField]
	private	string[] description;

	#region implemented abstract members of HelmetBase

	public override string[] GetDescription ()
	{
		return description;
	}

	public override void Initialize (bool firstInit)
	{
	}

	void Update()
	{
		isEquiped = true;
	}

	void Start()
	{
		isEquiped = true;
	}

	void Awake ()
	{
		isEquiped = true;
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		isEquiped = false;
	}

	public void LevelStart ()
	{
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
	#endregion
}
