/*
 * Runs a level start in which a title counts down on a timer, then drops the player from above
 * with a light effect and a crush animation, and hands over to gameplay when the player lands. The
 * state field reuses PerseyStartEvent: Start runs the countdown, Middle waits for landing, End
 * does a single cleanup and then becomes None. Opening the market sets None and restarts the
 * timer, and closing it returns to Start. Of the IPlayer callbacks, only LandGround acts, and only
 * after BuildPlayer registers this component as the player's listener.
 */
using UnityEngine;

/// <summary>
/// Компонент запуска персея.
/// </summary>
public class PerseyStartInferno : PerseyStartComp, IAnimEventListener, IPlayer
{
	/// <summary>
	/// When this animation ends, AnimCycleEvent hides the crush model.
	/// </summary>
	private const string ANIM_NAME_CRUSH = "crush";

	// Высота падения Першея
	private float dropHeight = 21;

	/// <summary>
	/// Используемая модель для раковины.
	/// </summary>
	[SerializeField]
	private ModelSheme	crushModel;
	/// <summary>
	/// Текст расскворачивающийся по буквам.
	/// </summary>
	[SerializeField]
	private Cmp_StartSurvivalText title;
	[SerializeField]
	private ParticleSystem holyLight;

    private Player player;

	private float groundHeight;

	private PerseyStartEvent state;
	private TimerWatch timerWatch;


	protected override void InitializeLocal(bool firstInit)
	{
		base.InitializeLocal(firstInit);

		if (firstInit)
		{
			crushModel.AddCycleEvent(ANIM_NAME_CRUSH, this);
			groundHeight = Ground.GetInstance().GetHeighGround();

			title = Instantiate(title) as Cmp_StartSurvivalText;
			title.transform.parent = transform;
			
			// Created once and restarted every round.
			timerWatch = new TimerWatch(2);
		    
            holyLight = Instantiate(holyLight) as ParticleSystem;
        }
        else
		{
			// Later rounds: the camera is fixed, the icons sit one unit up and right of the UI
			// camera's centre, and gameplay stays stopped until the player lands.
			CameraControllerNew.ListenStickers	                      = false;
			CameraControllerNew.SetCameraPosition(new Vector3(0, 10));
			CameraControllerNew.SetCameraOrthoSize(10);

            Vector3 icons = UIComponentCamera.Camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f));
            icons += new Vector3(1, 1);
            icons.z = transform.position.z;
			FM2_LevelStartMarket.Instance.ShowIcons(icons);

			MainThread.GetInstance().StopGamePlay();
            
            // Clears particles left from the previous drop.
            holyLight.Stop();
            holyLight.Clear();

            title.gameObject.SetActiveRecursively(true);
            crushModel.gameObject.SetActiveRecursively(false);

			timerWatch.Restart();
            state = PerseyStartEvent.Start;
		}

		title.Initialize(firstInit);
	}

	private void Update()
	{
		switch (state)
		{
			case PerseyStartEvent.Start:
				// ceil of the remaining fraction times 3: at 0 it gives 3, at 0.5 it gives 2, at
				// 0.9 it gives 1, and at 1 it gives 0. The phase is read before the timer
				// advances, and the state moves on only when TimeProcent equals exactly 1.
				title.ChangePhase(Mathf.CeilToInt((1 - timerWatch.TimeProcent)* 3));

				timerWatch.Update();
				if (timerWatch.TimeProcent == 1)
				{
					// Очередь персея начинать.
					state = PerseyStartEvent.Middle;
					BuildPlayer();
				}
				break;
			case PerseyStartEvent.Middle:
				break;
			case PerseyStartEvent.End:
				// End runs once and then drops to None.
				PlayObjectStorage.GetInstance().DeactivatePlayObject(playObject);

                if (FM_QuickStart.NeedExecute)
                    FM_QuickStart.Execute(Mathf.RoundToInt(FM2_PowerUpBase.GetPowerUp<FM2_QuickStart>().GetCurrentUpgrade<FM2_QuickStartUpgrade>().Distance));
                else
                    TaskController.Instance.AddPoint<TaskUseQuickStart>(1);

				state = PerseyStartEvent.None;
				break;
		}
	}

    /// <summary>
    /// Построить персея.
    /// </summary>
    private void BuildPlayer()
    {
        // The player spawns at (-14, 21), moves right and down at (3, -10), and reports back
        // through the listener.
        Vector3 playerGroundPosition = new Vector3(-14, dropHeight);
        player = (Player)PlayObjectStorage.GetInstance().CreatePlayObjectByName("_persey/Player", playerGroundPosition, Quaternion.identity);
        player.SetVelocity(new Vector2(3, -10));
        player.AddListener(this);
        player.PlayAnimation(EPlayerEvent.DamageRun);

        // The light sits one unit right of the spawn point, and the crush model 4 below it. The
        // crush model is unparented so it stays in world space.
        playerGroundPosition.x += 1;
        holyLight.transform.position = playerGroundPosition;
        holyLight.transform.rotation = Quaternion.AngleAxis(50, new Vector3(0, 0, 1)) * Quaternion.Euler(70, 270, 270);
        holyLight.Play();
		playerGroundPosition.y -= 4;
		crushModel.CurAnimStop();
        crushModel.transform.parent = null;
		crushModel.transform.position = playerGroundPosition;
		crushModel.gameObject.SetActiveRecursively(true);
		crushModel.Play(ANIM_NAME_CRUSH);


        // GameInfo's player is this component's playObject while falling; LandGround replaces it
        // with the spawned player.
        GameInfo.GetInstance().Player = playObject;

        isCanOpenMarket = false;
		FM2_LevelStartMarket.Instance.Hide();
        title.ChangePhase(0);
    }

	/// <summary>
	/// Отобразить маркет.
	/// </summary>
	public override void OpenMarket()
	{
		base.OpenMarket();

        // Once BuildPlayer has cleared isCanOpenMarket, nothing after the base call runs.
        if (!isCanOpenMarket)
            return;

		FM2_LevelStartMarket.ForceHideIcons();

		MarketVisualModel.Instance.Showed = true;
		FlurryManager.SendShop();

		InGamePauseMenu.ShowToner(true);
		// Restarting the timer makes the countdown start over after the market closes, and None
		// halts Update meanwhile.
		timerWatch.Restart();
		state = PerseyStartEvent.None;
	}
	/// <summary>
	/// Закрыть маркет.
	/// </summary>
	public override void CloseMarket()
	{
		base.CloseMarket();

		InGamePauseMenu.ShowToner(false);

		FM2_AdditionalLifesController.Instance.InitOnLevelStart();

		state = PerseyStartEvent.Start;
	}

	#region Интерфейс события жизни игрока

	/// <summary>
	/// Создался игрок.
	/// </summary>
	public void Created()
	{
	}

	/// <summary>
	/// Игрок побежал.
	/// </summary>
	public void Run()
	{
	}

	/// <summary>
	/// Игрок подпрыгнул.
	/// </summary>
	public void Jump()
	{
	}

	/// <summary> 
	/// Игрок умер.
	/// </summary>
	public void Die()
	{
	}
	/// <summary>
	/// Игрок убит другим объектом.
	/// </summary>
	public void DieOf(PlayObject killer)
	{
	}

	/// <summary>
	/// Игрок приземлился на землю.
	/// </summary>
	public void LandGround()
	{
		// Only the first landing during Start or Middle hands over; once the state is End, later
		// landings are ignored.
		switch (state)
		{
			case PerseyStartEvent.Start:
			case PerseyStartEvent.Middle:
				    CameraControllerNew.ListenStickers = true;
				    CameraControllerNew.Instance.SetOnTimeLerp(1.0f);
				    SendEvent(PerseyStartEvent.End);
				    GameInfo.GetInstance().Player = player;
				    MainThread.GetInstance().StartGamePlay();
					state = PerseyStartEvent.End;
                    
					TimeCounter.Instance.enabled = true;
                break;
		}
	}

	/// <summary>
	/// Игрок перестал падать.
	/// </summary>
	public void Levitation()
	{
	}
	/// <summary>
	/// Игрок столкнулся с чем-то.
	/// </summary>
	public void CollisionWith(string tag, bool isJumpDown)
	{
	}
	/// <summary>
	/// Включить на время неубиваемость.
	/// </summary>
	public void Invulnerable(float time)
	{
	}
	public void PlayerEvent(EPlayerEvent plEvent, object obj)
	{
	}

	/// <summary>
	/// Нужно перенести в яму.
	/// </summary>
	public void InHole()
	{
	}

	#endregion

	#region События анимации

	/// <summary>
	/// Вызывается при прохождении через ModelScheme.
	/// </summary>
	public void AnimEvent(string eventName, ModelSheme mdScheme)
	{
	}
	/// <summary>
	/// Вызывается при окончании анимации.
	/// </summary>
	public void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		// The model is not checked; any crush end reparents the crush model under this component
		// and hides it.
		switch (animName)
		{
			case ANIM_NAME_CRUSH:
				crushModel.transform.parent = transform;
				crushModel.gameObject.SetActiveRecursively(false);
				break;
		}
	}
	#endregion

}
