using UnityEngine;

/// <summary>
/// Компонент запуска персея.
/// </summary>
public class PerseyStartCompStadion : PerseyStartCompGermes
{

	/// <summary>
	/// Имя анимации старта Персея.
	/// </summary>
	private const string ANIM_NAME_PERSEY_START = "start";
	/// <summary>
	/// Имя анимации цикла Персея.
	/// </summary>
	private const string ANIM_NAME_PERSEY_CYCLE = "cycle";
	/// <summary>
	/// Имя анимации предварительного цикла Персея.
	/// </summary>
	private const string ANIM_NAME_PERSEY_BEFORE_CYCLE = "beforeCycle";
	/// <summary>
	/// Имя анимации после цикла Персея.
	/// </summary>
	private const string ANIM_NAME_PERSEY_AFTER_CYCLE = "afterCycle";

	/// <summary>
	/// Имя анимации снимания плаща.
	/// </summary>
	private const string EX_AMIN_CLOAK = "anim_cloak_single";


	/// <summary>
	/// Анимационное событие эффекта.
	/// </summary>
	private const string ANIM_EVENT_EFFECT = "fx";


	/// <summary>
	/// Эффект звезд.
	/// </summary>
	[SerializeField]
	private ParticleSystem effStars;
	/// <summary>
	/// Число звезд в 1 всплеске.
	/// </summary>
	[SerializeField]
	private int burstCount;
	/// <summary>
	/// Используемая модель для Персея.
	/// </summary>
	[SerializeField]
	private ModelSheme perseyStart;

	private Transform perseyTransform;

	/// <summary>
	/// Был ли старт уже закончен, полезно если много анимационных событий.
	/// </summary>
	private bool hided;


	private void Hide()
	{
		// Several animation events can end the start; only the first one spawns the hero.
		if (hided)
			return;

		hided = true;
		Transform startTransform = perseyStart.transform;

		PlayObjectStorage.GetInstance().CreatePlayObjectByName("_persey/Player", startTransform.position, Quaternion.identity);
		// The start model is moved far along z instead of being deactivated, which hides it behind
		// the camera.
		startTransform.Translate(0, 0, -10000);

		if (FM_QuickStart.NeedExecute)
			FM_QuickStart.Execute(Mathf.RoundToInt(FM2_PowerUpBase.GetPowerUp<FM2_QuickStart>().GetCurrentUpgrade<FM2_QuickStartUpgrade>().Distance));
		else
			TaskController.Instance.AddPoint<TaskUseQuickStart>(1);

		// The coin count is recorded after quick start so it counts as the starting total.
		GameInfo.GetInstance().SetTotalCoinInStart(GameInfo.TotalCoin);

		SendEvent(PerseyStartEvent.Middle);
		FM_Controller.Instance.SurvivalStart();
		CameraControllerNew.Instance.SetOnTimeLerp(1.0f);
		CameraControllerNew.ListenStickers = true;
		TimeCounter.Instance.enabled = true;
	}


	protected override void InitializeLocal(bool firstInit)
	{
		base.InitializeLocal(firstInit);

		if (firstInit)
		{
			perseyTransform = perseyStart.transform;

			perseyStart.AddEvent(ANIM_EVENT_EFFECT, ANIM_NAME_PERSEY_AFTER_CYCLE, this);
			perseyStart.AddCycleEvent(ANIM_NAME_PERSEY_BEFORE_CYCLE, this);
			perseyStart.AddCycleEvent(ANIM_NAME_PERSEY_CYCLE, this);
			perseyStart.AddCycleEvent(ANIM_NAME_PERSEY_AFTER_CYCLE, this);
		}

		// Reset on every init, since the model may have been moved away by Hide on an earlier run.
		perseyTransform.localPosition = Vector3.zero;
		hided = false;

		// Set after the base init zeroes it, so the first Update sees a phase change and refreshes
		// the title.
		oldPhase = 4;
		perseyStart.Play(ANIM_NAME_PERSEY_BEFORE_CYCLE);
	}


	protected override void SetState(State newState)
	{
		base.SetState(newState);

		switch (state)
		{
			case State.GermesFlyAway:
				perseyStart.Play(ANIM_NAME_PERSEY_AFTER_CYCLE);
				break;
		}
	}

	/// <summary>
	/// Вызывается при прохождении через ModelScheme.
	/// </summary>
	public override void AnimEvent(string eventName, ModelSheme mdScheme)
	{
		base.AnimEvent(eventName, mdScheme);

		switch (eventName)
		{
			case ANIM_EVENT_EFFECT:
				// Stars burst at the second named object, nudged 1 unit along z.
				Vector3 pos = perseyStart.GetNamedObjects()[1].position + new Vector3(0, 0, 1);
				ParticleEffectManager.EmitParticle(effStars, burstCount, pos);
				break;
		}
	}
	/// <summary>
	/// Вызывается при окончании анимации.
	/// </summary>
	public override void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		base.AnimCycleEvent(animName, mdScheme);

		if (mdScheme == perseyStart)
			switch (animName)
			{
				case ANIM_NAME_PERSEY_BEFORE_CYCLE:
					perseyStart.Play(ANIM_NAME_PERSEY_CYCLE);
					break;
				case ANIM_NAME_PERSEY_CYCLE:
					switch (state)
					{
						// The hero keeps looping only while the mini market waits; otherwise the
						// loop stops and the after-cycle animation set by SetState takes over.
						case State.MiniMarketOpen:
							perseyStart.Play(ANIM_NAME_PERSEY_CYCLE);
							break;
					}
					break;
				case ANIM_NAME_PERSEY_AFTER_CYCLE:
					Hide();
					break;
			}
	}
}
