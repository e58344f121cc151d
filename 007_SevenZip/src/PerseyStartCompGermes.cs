/*
 * Runs a level start in which the Germes model hovers while a title counts down. Tapping near it
 * opens the full market, and after that it flies away before the start ends. The state field
 * chooses what Update does each frame: in MiniMarketOpen it checks taps and turns shop-animation
 * progress into title phases, in BigMarketOpen it slides the model between its on-screen and
 * off-screen points, and in GermesFlyAway it keeps the component level with the player.
 * Animation-end callbacks move the sequence on: before-out starts the upward flight, out shows the
 * market, from-out-to-in resumes the countdown, and fly-away ends in Hide. InitializeLocal must
 * run once with firstInit true to create the model, emitter and title before a call with false
 * starts a round.
 */
using UnityEngine;

/// <summary>
/// Компонент запуска персея на выживании.
/// </summary>
public class PerseyStartCompGermes : PerseyStartComp, IAnimEventListener
{
	/// <summary>
	/// Состояния вызывающей анимации Гермеса.
	/// </summary>
	protected enum State
	{
		/// <summary>
		/// The countdown state, the only one in which a tap can open the big market.
		/// </summary>
		MiniMarketOpen,
		BigMarketOpen,
		GermesFlyAway,
		End,
	}

	/// <summary>
	/// Имя анимации покупки у Гермеса всех ресурсов.
	/// </summary>
	private const string ANIM_NAME_GERMES_SHOPALL = "shopAll";
	/// <summary>
	/// Имя анимации выбора ресурсов у Гермеса.
	/// </summary>
	private const string ANIM_NAME_GERMES_SHOP = "shop";
	/// <summary>
	/// Имя анимации улета Гермеса.
	/// </summary>
	private const string ANIM_NAME_GERMES_FLYAWAY = "flyAway";
	private const string ANIM_NAME_GERMES_BEFORE_OUT = "beforeOut";
	private const string ANIM_NAME_GERMES_OUT = "out";
	private const string ANIM_NAME_GERMES_FROM_OUT_TO_IN = "fromOutToIn";
	private const string ANIM_NAME_GERMES_AFTER_IN = "afterIn";

	/// <summary>
	/// Анимационное событие Гермеса.
	/// </summary>
	private const string ANIM_EVENT_GERMES_REPLACE = "replace";

	/// <summary>
	/// Used twice: as the viewport depth in Play, and as the vertical distance the model travels
	/// when it leaves or returns.
	/// </summary>
	private const float offscreenPosition = 10.0f;
	/// <summary>
	/// Length of a flight in the units of Time.smoothDeltaTime: leaving at direction 1 takes 0.33,
	/// and returning at direction -0.8 takes about 0.41.
	/// </summary>
	private const float outFlightLength = 0.33f;

	/// <summary>
	/// Расстояние до текста Гермеса в котором можно его нажать.
	/// </summary>
	private const float inputRadius = 4.0f;

	/// <summary>
	/// Используемая модель для Гермеса.
	/// </summary>
	[SerializeField]
	private ModelSheme germesStart;

	/// <summary>
	/// Компонент полета монеток.
	/// </summary>
	private Cmp_CoinEmitter germesCoinEmiter;

	/// <summary>
	/// Текст Гермеса.
	/// </summary>
	[SerializeField]
	private Cmp_StartSurvivalText title;

	/// <summary>
	/// End points of the flight lerp; ComeBack rewrites offScreenPos to lie below instead of above.
	/// </summary>
	private Vector3 inScreenPos;
	private Vector3 offScreenPos;
	/// <summary>
	/// Position along the flight from 0 to outFlightLength; the sign of outFlightDirection sets
	/// which way it runs, and 0 means no flight is active.
	/// </summary>
	private float outFlightTime;
	private float outFlightDirection;

	/// <summary>
	/// Старое состояние показываемого диалога.
	/// </summary>
	protected int oldPhase;

	/// <summary>
	/// Позиция Гермеса.
	/// </summary>
	static public Vector3 germesStartPosition;

	/// <summary>
	/// Состояние Гермеса.
	/// </summary>
	protected State state;


	protected override void InitializeLocal(bool firstInit)
	{
		base.InitializeLocal(firstInit);

		if (firstInit)
		{
			// The serialized prefab reference is replaced by its clone, so every later call acts
			// on the instance.
			germesStart = Instantiate(germesStart) as ModelSheme;
			germesStart.Initialize();
			germesStart.transform.parent = thisTransform;
			germesStart.transform.localPosition = Vector3.zero;

			germesCoinEmiter = germesStart.gameObject.AddComponent<Cmp_CoinEmitter>();
			germesCoinEmiter.SetEmitDistanceTemporary(inputRadius);

			// Registers end callbacks for exactly the animations that AnimCycleEvent switches on.
			germesStart.AddCycleEvent(ANIM_NAME_GERMES_SHOP, this);
			germesStart.AddCycleEvent(ANIM_NAME_GERMES_BEFORE_OUT, this);
			germesStart.AddCycleEvent(ANIM_NAME_GERMES_OUT, this);
			germesStart.AddCycleEvent(ANIM_NAME_GERMES_FROM_OUT_TO_IN, this);
			germesStart.AddCycleEvent(ANIM_NAME_GERMES_AFTER_IN, this);
			germesStart.AddCycleEvent(ANIM_NAME_GERMES_FLYAWAY, this);

			title = Instantiate(title) as Cmp_StartSurvivalText;
			title.transform.parent = transform;

			// The named objects are shown only while the discount flag is set.
			bool isShowed = MarketVisualModel.IsDiscont;
			foreach (Transform t in germesStart.GetNamedObjects())
				t.gameObject.active = isShowed;
		}
		else
		{
			// Later rounds: Play must run before ShowIcons, because Play computes
			// germesStartPosition.
			CameraControllerNew.SetCameraPosition(CameraControllerNew.OFFSET_FROM_PERSEY + new Vector3(0, 2.75f));
			CameraControllerNew.SetCameraOrthoSize(6.5f);
			SetState(State.MiniMarketOpen);
			Play();
			FM2_LevelStartMarket.Instance.ShowIcons(germesStartPosition);
		}
	    // Reset every round; a subclass can overwrite it after calling base.
	    oldPhase = 0;
		title.Initialize(firstInit);
		// Stops any coins still flowing from the previous round's fly-away.
		germesCoinEmiter.EmitStop();
	}


	/// <summary>
	/// Only the two market states change title visibility; the title is hidden while the big market
	/// covers the screen.
	/// </summary>
	protected virtual void SetState(State newState)
	{
		state = newState;

		switch (state)
		{
			case State.BigMarketOpen:
				title.gameObject.SetActiveRecursively(false);
				break;
			case State.MiniMarketOpen:
				title.gameObject.SetActiveRecursively(true);
				break;
		}
	}


	protected virtual void Update()
	{
		switch (state)
		{
			case State.MiniMarketOpen:
				if (Input.GetMouseButtonDown(0))
				{
					// The tap is turned into world space, aimed at a point offset from the model,
					// and given the same z so the distance check is 2D; any tap within 4 units
					// opens the market.
					Vector3 inputCoord = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
					Vector3 germesCoord = germesStart.transform.position + new Vector3(0.6f, -3.075f);
					inputCoord.z = germesCoord.z;

					if (MathUtil.Distance(inputCoord, germesCoord) < inputRadius)
					{
						OpenMarket();
					}
				}
				if (germesStart.IsPlaying(ANIM_NAME_GERMES_SHOP) || germesStart.IsPlaying(ANIM_NAME_GERMES_AFTER_IN))
				{
					// Remaining fraction times 4. With a length of 1.2: time 0 gives 4, clamped to
					// phase 3; time 0.3 gives 3; time 0.9 gives 1. Phase 0 arrives in the last
					// quarter and starts the fly-away before the animation ends.
					float progress = (1 - germesStart.GetCurAnimTime()/germesStart.GetCurAnimLenght()) * 4;
					int newPhase = MathUtil.Min(3, Mathf.FloorToInt(progress));

					if (newPhase != oldPhase)
					{
						oldPhase = newPhase;
						title.ChangePhase(oldPhase = newPhase);

						// PlayFlyAway switches the state, so this block stops running.
						if (newPhase == 0)
							PlayFlyAway();
					}
				}
				else if (oldPhase != 0)
				{
					title.ChangePhase(oldPhase = 0);
				}

				break;
			case State.BigMarketOpen:
				if (outFlightDirection != 0.0f)
				{
					// When a return runs past 0, the model snaps home and the countdown state
					// resumes. An outward flight snaps off-screen and then waits there for
					// CloseMarket.
					if (outFlightTime < 0.0f)
					{
						germesStart.transform.position = inScreenPos;
						outFlightDirection = 0.0f;
						SetState(State.MiniMarketOpen);
					}
					else if (outFlightTime > outFlightLength)
					{
						germesStart.transform.position = offScreenPos;
						outFlightDirection = 0.0f;
					}
					else
					{
						// The position is set before the time advances, so each frame shows the
						// previous step's time.
						germesStart.transform.position = MathUtil.Lerp(inScreenPos, offScreenPos, outFlightTime / outFlightLength);
						outFlightTime += Time.smoothDeltaTime * outFlightDirection;
					}
				}
				break;
			case State.GermesFlyAway:
			    // приводим манюню в соотвествии с позицией персея
	            Vector3 germesPos = thisTransform.position;
			    // The component only moves forward with the player and never moves back.
			    float playerPosX = GameInfo.GetInstance().Player.PlayTransform.position.x;
	            if (playerPosX > germesPos.x)
	            {
	                germesPos.x = playerPosX;
	                thisTransform.position = germesPos;
	            }
				break;
		}
	}


    private void Play()
	{
		// The icon point is centred in the viewport at depth 10, moved 0.7 left, placed 7 above
		// the ground and set just in front of this z. It is stored in germesStartPosition, while
		// the model itself starts 6.5 to the right of the component.
		Vector3 pos = Camera.mainCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, offscreenPosition));
		pos.x -= 0.7f;
		pos.y = Ground.GetInstance().GetHeighGround() + 7.0f;
		pos.z = transform.localPosition.z + 0.5f;
		germesStartPosition = pos;
		pos.x = 6.5f + transform.position.x;

		germesStart.transform.position = pos;

		germesStart.CurAnimStop();
		germesStart.Play(ANIM_NAME_GERMES_SHOP);
	}
	/// <summary>
	/// The current spot becomes the return point, and the target is 10 units above it.
	/// </summary>
	private void StartOutFlight()
	{
		germesStart.Play(ANIM_NAME_GERMES_OUT);

		inScreenPos = germesStart.transform.position;
		offScreenPos = inScreenPos;
		offScreenPos.y += offscreenPosition;
		outFlightTime = 0.0f;
		outFlightDirection = 1.0f;
	}
	/// <summary>
	/// The model re-enters from below, starting at the far end of the flight and running backward
	/// at 0.8 speed.
	/// </summary>
	private void ComeBack()
	{
		InGamePauseMenu.ShowToner(false);

		offScreenPos = inScreenPos;
		offScreenPos.y -= offscreenPosition;

		germesStart.Play(ANIM_NAME_GERMES_FROM_OUT_TO_IN);
        outFlightTime = outFlightLength;
		outFlightDirection = -0.8f;
	}

	/// <summary>
	/// Отобразить маркет.
	/// </summary>
	public override void OpenMarket()
	{
		// Acts only in the countdown state, so repeated taps after opening are ignored.
		switch (state)
		{
			case State.MiniMarketOpen:
				base.OpenMarket();

				// The end of before-out triggers StartOutFlight.
				germesStart.Play(ANIM_NAME_GERMES_BEFORE_OUT);

				FM2_LevelStartMarket.ForceHideIcons();

				SetState(State.BigMarketOpen);
				break;
		}
	}
	/// <summary>
	/// Закрыть маркет.
	/// </summary>
	public override void CloseMarket()
	{
		// Acts only while the big market is open.
		switch (state)
		{
			case State.BigMarketOpen:
				base.CloseMarket();

				ComeBack();

				FM2_AdditionalLifesController.Instance.InitOnLevelStart();
				break;
		}
	}

	/// <summary>
	/// Deactivates the model and play object and sends End; the End state makes Update do nothing.
	/// </summary>
	protected void Hide()
	{
		germesStart.gameObject.SetActiveRecursively(false);
		PlayObjectStorage.GetInstance().DeactivatePlayObject(playObject);
		SendEvent(PerseyStartEvent.End);

		SetState(State.End);
	}

	#region События анимации

	/// <summary>
	/// Вызывается при прохождении через ModelScheme.
	/// </summary>
	public virtual void AnimEvent(string eventName, ModelSheme mdScheme)
	{
	}
	/// <summary>
	/// Вызывается при окончании анимации.
	/// </summary>
	public virtual void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		// Callbacks from other models are ignored here.
		if (mdScheme == germesStart)
		{
			switch (animName)
			{
				case ANIM_NAME_GERMES_BEFORE_OUT:
					StartOutFlight();
					break;
				case ANIM_NAME_GERMES_OUT:
					// The market appears only once the out animation has finished.
					MarketVisualModel.Instance.Showed = true;
					FlurryManager.SendShop();
					InGamePauseMenu.ShowToner(true);
					break;
				case ANIM_NAME_GERMES_FROM_OUT_TO_IN:
					germesStart.Play(ANIM_NAME_GERMES_AFTER_IN);

                    FM2_LevelStartMarket.Instance.ShowIcons(germesStartPosition);
					break;
			    // Either countdown animation ending also triggers the fly-away, in case phase 0
			    // did not.
			    case ANIM_NAME_GERMES_SHOP:
			    case ANIM_NAME_GERMES_AFTER_IN:
                    PlayFlyAway();
			        break;
			    case ANIM_NAME_GERMES_FLYAWAY:
					Hide();
					break;
			}
		}
	}

	private void PlayFlyAway()
	{
		germesStart.Play(ANIM_NAME_GERMES_FLYAWAY);
		// Coins come from the third named object, so the model needs at least three.
		germesCoinEmiter.SetEmitPoint(germesStart.GetNamedObjects()[2]);
		germesCoinEmiter.EmitStart();
		germesStart.SetCurAnimSpeed(1);
		// The market can no longer open once the fly-away starts.
		isCanOpenMarket = false;
		SetState(State.GermesFlyAway);
	}
	#endregion
}
