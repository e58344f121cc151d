/*
 * Runs the stadium background's scripted damage. It listens to Hermes distance and battle events,
 * and each battle win pits the roads, hides stands and shows mountains, volcanoes and other props.
 * Update spawns meteors, shows Zeus and restores buildings by run distance. Show rebuilds the
 * scene through NormalizeAll, which replays every earlier win so a reshown background matches the
 * win count.
 */
using System;
using UnityEngine;

public class StadionManager : BgBase, IBattleGermesListener, IGermesListener
{
	private const float RESTORE_BUILDING_METERS = 1000;
	private const float ZEUS_METERS = 500;

	private static float[] germesApproachMeters;
	private enum GermesApproachMeters
	{
		Three = 3,
		Five = 5,
		Seven = 7,
		Ten = 10,
		Eleven = 11,
		Twelve = 12
	}

	private BackgroundType bgFromToStadion;
	private float[] meteorsMeters;
	private float lastMeteorMeters;
	private float thirdFightTime;
	private int meteorIndex;
	private bool thirdFightCountdown;
	private bool needRestoreBuildings;
	private float buildingQuakeMeters;
	private int hermesBattleCount = -1; // первый раз замеров не было, текинг дамэйдж впервые не от Гермеса
	private static StadionManager instance;
	public static StadionManager Instance { get { return instance; } }

	protected override void Awake()
	{
		base.Awake();
		instance = this;
		// These are the distances between meteors, used in turn: 3000, then 300, 500 and 100, then
		// back to 3000.
		meteorsMeters = new float[4];
		meteorsMeters[0] = 3000;
		meteorsMeters[1] = 300;
		meteorsMeters[2] = ZEUS_METERS;
		meteorsMeters[3] = 100;
		// Enum.GetValues returns the members sorted by value, so the array holds 3, 5, 7, 10, 11
		// and 12 as floats.
		var ints = Enum.GetValues(typeof(GermesApproachMeters));
		germesApproachMeters = new float[ints.Length];
		for (int i = 0, count = ints.Length; i < count; i++)
			germesApproachMeters[i] = (int)ints.GetValue(i);
	}

	public override void Activate(bool restart)
	{
		bgFromToStadion = BackgroundController.Instance.CurrentBG;
		// With no current background, INFERNO or FROZEN is picked at about even odds.
		if (bgFromToStadion == BackgroundType.NONE)
		{
			bgFromToStadion = BackgroundType.INFERNO;
			if (UnityEngine.Random.value > 0.5f)
				bgFromToStadion = BackgroundType.FROZEN;
		}
		if (restart)
			hermesBattleCount = -1;
		base.Activate(restart);
	}

	#region BgBase
	protected override void Show()
	{
		base.Show();
		Cmp_GermesControl.AddListener(this);
		Cmp_BattleGermesGame.Instance.AddListener(this);
		GetComponent<StadionBackground>().Restart();
		NormalizeAll();
	}

	protected override void Deactivate()
	{
		base.Deactivate();
		Cmp_GermesControl.RemoveListener(this);
		Cmp_BattleGermesGame.Instance.RemoveListener(this);
	}

	public void GermesEvent(GermesState germesState, object obj)
	{
		if (!QualityEnabler.EnableBackgroundObjects)
			return;
		switch (germesState)
		{
			case GermesState.Distance: GermesFlyDamage(obj); break;
		}
	}

	public void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data)
	{
		switch (battleEvent)
		{
			case Cmp_BattleGermesGame.BattleEvent.Ready:
				// Battle start lifts the sky to the battle height and turns on Zeus's battle
				// lightning. The end reverses both and switches back to the stadium background.
				Sky.Instance.BattleMode = true;
				Zeus.Instance.ShowLightingBattleGermes(true);
				break;
			case Cmp_BattleGermesGame.BattleEvent.Over:
				Sky.Instance.BattleMode = false;
				Zeus.Instance.ShowLightingBattleGermes(false);
				BackgroundController.Instance.SwitchBackground(BackgroundType.STADION, false, true, null);
				break;
			case Cmp_BattleGermesGame.BattleEvent.Win:
				// The count starts at -1, so the first win applies stage 0. The run distance is
				// kept so RestoreBuildings waits 1000 meters from this point.
				hermesBattleCount++;
				BattleDamage(hermesBattleCount);
				Sky.Instance.SetState(nychthemeron, 2f);
				needRestoreBuildings = true;
				buildingQuakeMeters = GameInfo.GetInstance().GetRun();
				break;
		}
	}

	private void BattleDamage(int battleCount)
	{
		// Each stage sets its own pits and props, and counts outside 0 to 2 match no case. Stage 2
		// shows the left mountain even with background objects disabled.
		switch (battleCount)
		{
			case 0:
				SetBackwartPit(true);
				if (QualityEnabler.EnableBackgroundObjects)
				{
					StadionSeatingPlace.Instance.SetColumnVisible(false);
					Terminator.Instance.Show(); // показываем лазеры
					Haron.Instance.Show();
				}
				break;
			case 1:
				SetForwardPit(true);
				SetBackwartPit(true);
				if (QualityEnabler.EnableBackgroundObjects)
				{
					StadionSeatingPlace.Instance.SetArchVisible(false);
					StadionSeatingPlace.Instance.SetColumnVisible(false);

					Haron.Instance.SetZombies();
					RightMountain.Instance.Show(MountainPhase.Body);

					SmallVolcanoManager.Instance.Hide();

					RightMountain.Instance.Show(MountainPhase.HeadHand);
					Zeus.Instance.ShowAphine();

					Terminator.Instance.ShowLaser();
				}
				break;
			case 2:
				LeftMountain.Instance.Show(true);
				SetForwardPit(true);
				SetBackwartPit(true);
				if (QualityEnabler.EnableBackgroundObjects)
				{
					StadionSeatingPlace.Instance.SetArchVisible(false);
					StadionSeatingPlace.Instance.SetColumnVisible(false);
				}
				// Starts the five-second timer read by ThirdFightCountdown.
				thirdFightCountdown = true;
				break;
		}
	}
	
	private void GermesFlyDamage(object obj)
	{
		// Only a boxed float is handled. It is truncated to an int, so 10.7 maps to Ten, and
		// values without a member, such as 4, do nothing.
		if (obj is float)
		{
			GermesApproachMeters meters = (GermesApproachMeters)(int)(float)obj;
			switch (meters)
			{
				case GermesApproachMeters.Twelve:
					// Here hermesBattleCount is this class's win count, while the cases below read
					// battleCount from Cmp_BattleGermesGame.
					if (hermesBattleCount == 2)
						LeftMountain.Instance.Show(false);
					break;
				case GermesApproachMeters.Eleven:
					Zeus.Instance.Show(ZeusType.Angry);
					break;
				case GermesApproachMeters.Ten:
					if (Cmp_BattleGermesGame.Instance.battleCount == 2)
					{
						SmallVolcanoManager.Instance.AddVolcano();
					}
					break;
				case GermesApproachMeters.Seven:
					if (Cmp_BattleGermesGame.Instance.battleCount == 2)
					{
						SmallVolcanoManager.Instance.AddVolcano();
					}
					break;
				case GermesApproachMeters.Five:
					if (Cmp_BattleGermesGame.Instance.battleCount == 2)
					{
						SmallVolcanoManager.Instance.AddVolcano();
					}
					BuildingManagers.Instance.ThrowDown();
					break;
				case GermesApproachMeters.Three:
					VolcanoBig.Instance.Show();
					break;
			}
		}
	}

	private void NormalizeAll()
	{
		lastMeteorMeters = 0.0f;
		meteorIndex = 0;
		needRestoreBuildings = false;
		thirdFightTime = 0.0f;
		thirdFightCountdown = false;
		Sky.Instance.BattleMode = false;
		// A tiny time gives an interpolator speed of 100000, so the sky snaps to the day height.
		Sky.Instance.SetState(SkyState.Day, 0.00001f);
		Haron.Instance.Hide();
		StadionSeatingPlace.Instance.SetColumnVisible(true);
		StadionSeatingPlace.Instance.SetArchVisible(true);
		Zeus.Instance.Hide();
		Meteorits.Instance.HideAll();
		SetForwardPit(false);
		SetBackwartPit(false);
		Terminator.Instance.Hide();
		SmallVolcanoManager.Instance.Hide();
		Ikar.Instance.Refresh();
		SunLogic.Instance.Refresh();
		VolcanoBig.Instance.Hide();
		BuildingManagers.Instance.ShowUp();
		RightMountain.Instance.Hide();
		LeftMountain.Instance.Hide();
		if (hermesBattleCount > -1)
		{
			// Values from the float array are boxed as float, so the type check in GermesFlyDamage
			// accepts them.
			for (int i = 0, count = germesApproachMeters.Length; i < count; i++)
				GermesFlyDamage(germesApproachMeters[i]); // тупо перебираем дистанции воздушных атак Гермеса
		}
		// Replays every stage from 0 up to the win count. For example, hermesBattleCount 1 calls
		// stages 0 and 1, and with -1 the loop runs once with -1, which matches no stage.
		for (int i = Mathf.Min(hermesBattleCount, 0), count = hermesBattleCount + 1; i < count; i++)
			BattleDamage(i);
	}
	#endregion

	private void SetMeteors()
	{
		// Starting from 0 with a gap of 3000, the first meteor comes once the run passes 3000. The
		// next gap of 300 is counted from that run value.
		if (lastMeteorMeters + meteorsMeters[meteorIndex] < GameInfo.GetInstance().GetRun())
		{
			meteorIndex++;
			if (meteorIndex == meteorsMeters.Length)
				meteorIndex = 0;
			lastMeteorMeters = GameInfo.GetInstance().GetRun();
			Meteorits.Instance.AddMeteor();
		}
	}

	private void SetForwardPit(bool pit)
	{
		StadionForwardRoad.Instance.ForceSetPit(pit);
	}

	private void SetBackwartPit(bool pit)
	{
		StadionBackRoad.Instance.ForceSetPit(pit);
	}

	private void RestoreBuildings()
	{
		if (!needRestoreBuildings)
			return;
		if (GameInfo.GetInstance().GetRun() - buildingQuakeMeters >= RESTORE_BUILDING_METERS)
		{
			// Runs once, with the last movement and edge kept by StadionBackground.
			BuildingManagers.Instance.UpdateLayer(StadionBackground.Dx, StadionBackground.Px);
			needRestoreBuildings = false;
		}
	}

	private void SetZeus()
	{
		// Zeus.Showed keeps this from repeating once the run passes 500 meters.
		if (!Zeus.Instance.Showed && GameInfo.GetInstance().GetRun() >= ZEUS_METERS)
		{
			Zeus.Instance.Show(ZeusType.Casual);
		}
	}

	private void ThirdFightCountdown()
	{
		if (!thirdFightCountdown)
			return;
		thirdFightTime += Time.deltaTime;
		// After 5 seconds of summed frame time, this fires once and clears the timer.
		if (thirdFightTime >= 5)
		{
			Zeus.Instance.ShowLighting();
			LeftMountain.Instance.ShowFire();
			thirdFightCountdown = false;
			thirdFightTime = 0.0f;
		}
	}

	#region Monobehaviour
	private void Update()
	{
		// Meteors, Zeus, building restore and the third-fight timer all pause while background
		// objects are disabled.
		if (!QualityEnabler.EnableBackgroundObjects)
			return;
		RestoreBuildings();
		SetZeus();
		SetMeteors();
		ThirdFightCountdown();
	}
	#endregion

	#region Überwachung

	protected override void NychthemeronChange(SkyState skyState, float changeTime)
	{
		base.NychthemeronChange(skyState, changeTime);
		// это вместо новой заливки неба
		Sky.Instance.SetState(skyState, changeTime);
		switch (skyState)
		{
			case SkyState.Evening: SunLogic.Instance.Down(changeTime); break;
			case SkyState.Night: break;
			case SkyState.Sunrise: SunLogic.Instance.Up(changeTime); break;
		}
	}
	#endregion
}
