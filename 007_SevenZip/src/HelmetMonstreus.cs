/*
 * Adds a bonus life once, then waits for the player to die before adding another. Update executes
 * the bonus-life power-up and shows its icon when slots are free and the player is the right kind
 * for the last chosen location, then sets the static isRestart flag. PlayerDeath, delivered
 * through the MainThread listener registered in Initialize, clears that flag. isEquiped is set in
 * Awake and Initialize and cleared on destroy.
 */
using UnityEngine;

public class HelmetMonstreus : HelmetBase, IMainThread
{
	public override string[] GetDescription()
	{
		return this.description;
	}

	[SerializeField]
	private string[] description;

	[SerializeField]
	private FM2_Icon bonusLifePrefab;

	public static bool isEquiped = false;

	public static bool isRestart = false;

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		HelmetMonstreus.isEquiped = true;
		if (MainThread.GetInstance() != null)
		{
			MainThread.GetInstance().AddListener(this);
		}
		// Update calls IsSlotsAvailable on this power-up, cast from the prefab, to decide whether
		// a life can be added.
		this.life = this.bonusLifePrefab.PowerUp as FM2_BonusLife;
	}

	private void Awake()
	{
		HelmetMonstreus.isEquiped = true;
	}

	private FM2_BonusLife life;

	private void Update()
	{
        // Nothing happens while the market view is shown.
        if (MarketVisualModel.Instance.Showed)
            return;

		PlayObject player = GameInfo.GetInstance().Player;

        // Outside the Sochi location only a PerseyStart player qualifies, and in Sochi only a
        // Player does.
        bool isCorrectPlayer = (player is PerseyStart && LocationManager.GetLastChoosedLocation() != LocationType.Sochi);

        if (player is Player && LocationManager.GetLastChoosedLocation() == LocationType.Sochi)
            isCorrectPlayer = true;

        if (!isRestart && life.IsSlotsAvailable() && isCorrectPlayer)
		{
			bonusLifePrefab.PowerUp.Execute();
			Vector3 v = transform.position;
			// Converts the helmet's world position to screen space with the main camera, then into
			// the UI camera's world space, so the life icon starts where the helmet appears on
			// screen.
			v = Camera.mainCamera.WorldToScreenPoint(v);
			v = GameObject.FindGameObjectWithTag("UI_Camera").camera.ScreenToWorldPoint(v);
			FM2_AdditionalLifesController.Instance.AddBonusLife(v, bonusLifePrefab, false, 0f);
			// This blocks any further bonus until PlayerDeath resets the flag.
			isRestart = true;
		}
	}

	public override void Deactivate()
	{
		base.Deactivate();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		HelmetMonstreus.isEquiped = false;
	}

	public void LevelStart()
	{
	}

	public void LevelEnd()
	{
	}

	public void PlayerDeath()
	{
		HelmetMonstreus.isRestart = false;
	}

	public void PlayerFinish()
	{
	}

	public void PlayerDeathStart()
	{
	}
}
