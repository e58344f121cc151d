/*
 * Drives the Icarus battle character: battle phases start the start, hit and damage animations,
 * and a win or loss plays a closing animation while the camera recentres. After a win, the end of
 * the win animation sets isWin. The end of the camera lerp then launches the up animation, whose
 * cellingHit event shakes the camera and plays a detached ceiling crush. In a final battle the
 * holy light plays, this object is hidden, and the shake end reports the final hit. Otherwise the
 * end of the up animation shows the Icarus ceiling piece and reports it. Initialize resets state,
 * light and ceiling objects for each battle.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Cmp_BattleVisualIcarus : Cmp_BattleVisual, IListener<Cmp_BattleControlIcarus.State>, Cmp_BattleCameraSticker.IListener
{
	const string ANIM_BATTLE_ICARUS_START = "start";
	const string ANIM_BATTLE_ICARUS_IDLE = "idle";
	const string ANIM_BATTLE_ICARUS_HIT = "hit";
	const string ANIM_BATTLE_ICARUS_WIN = "win";
	const string ANIM_BATTLE_ICARUS_LOSE = "lose";
	const string ANIM_BATTLE_ICARUS_UP = "up";
	const string ANIM_CRUSH = "crush";
		
	const string ANIM_BATTLE_EVENT_UP_START = "start";
	const string ANIM_BATTLE_EVENT_CELLINGHIT = "cellingHit";
	
	[SerializeField]
	Cmp_BattleControlIcarus battleControl;
	[SerializeField]
	ParticleSystem cellingHit;
	[SerializeField]
	ModelSheme cellingCrush;
	[SerializeField]
	ModelSheme cellingIcarus;
	
	[SerializeField]
	ParticleSystem holyLight;
	
	/// <summary>
	/// Outcome set by the hit sequence calls; Attak and DamageStart only animate while it is still
	/// Ready.
	/// </summary>
	Cmp_BattleGermesGame.BattleEvent battleState;
	/// <summary>
	/// Offset from the battle position for the holy light; its y is used as an absolute height, not
	/// an offset.
	/// </summary>
	Vector3 hitPoint = new Vector3(5f, 20f);
	/// <summary>
	/// Set when the win animation finishes; the camera callback waits for it before starting the up
	/// animation.
	/// </summary>
	bool isWin = false;
	
	/// <summary>
	/// Viewport position from the latest SheepTap event, where BurstCoints spawns coins.
	/// </summary>
	Vector3 tapPos;
	
	public override void Initialize(bool firstInit = false)
	{
		base.Initialize(firstInit);
		
		if(firstInit)
		{
			m_battle.AddCycleEvent(ANIM_BATTLE_ICARUS_START, this);
			m_battle.AddCycleEvent(ANIM_BATTLE_ICARUS_HIT, this);
			m_battle.AddCycleEvent(ANIM_BATTLE_ICARUS_WIN, this);
			m_battle.AddCycleEvent(ANIM_BATTLE_ICARUS_LOSE, this);
			m_battle.AddCycleEvent(ANIM_BATTLE_ICARUS_UP, this);
			m_battle.AddEvent(ANIM_BATTLE_EVENT_CELLINGHIT, ANIM_BATTLE_ICARUS_UP, this);
			m_battle.AddEvent(ANIM_BATTLE_EVENT_UP_START, ANIM_BATTLE_ICARUS_UP, this);
			cellingCrush.AddCycleEvent(ANIM_CRUSH, this);
			cellingIcarus.AddCycleEvent(ANIM_CRUSH, this);
			battleControl.AddListener(this);
		}
		// Resets the light, battle state, win flag and both ceiling objects on every Initialize,
		// not only the first.
		holyLight.Stop();
		holyLight.Clear();
		battleState = Cmp_BattleGermesGame.BattleEvent.Ready;
		isWin = false;
		
		cellingCrush.gameObject.SetActiveRecursively(false);
		cellingIcarus.gameObject.SetActiveRecursively(false);
	}
	
	void Idle()
	{
		PlayAnimation(ANIM_BATTLE_ICARUS_IDLE);
	}
	
	public override void PlayFinalScene()
	{
		base.PlayFinalScene();
		SendEventToListeners(ANIM_BATTLE_FINALSCENE_NAME, m_battle);
	}

	public override void SetLoseHitSequance(int num)
	{
		base.SetLoseHitSequance(num);
		PlayAnimation(ANIM_BATTLE_ICARUS_LOSE);
		SetCameraToCenter();
		battleState = Cmp_BattleGermesGame.BattleEvent.Lose;
		// A loss reports the final hit at once, without waiting for the camera or any animation.
		SendEventToListeners(ANIM_EVENT_FINALHIT, m_battle);
	}

	public override void SetWinHitSequance(int num, bool isFinalBattle)
	{
		base.SetWinHitSequance(num, isFinalBattle);
		if (isFinalBattle)
			battleState = Cmp_BattleGermesGame.BattleEvent.Final;
		else
			battleState = Cmp_BattleGermesGame.BattleEvent.Win;
		PlayAnimation(ANIM_BATTLE_ICARUS_WIN);
		SetCameraToCenter();
	}
	
	void SetCameraToCenter()
	{
		flyMode = FlyMode.FinalScene;
		BattleCameraSettings settings = new BattleCameraSettings(new Vector3(0f, -2.5f), 1f, 1f);
		// Passes this as the camera sticker listener, so CameraStickerEvent handles the lerp that
		// follows.
		battleCamera.SetSettings(settings, this);
	}
	
	#region Cmp_BattleCameraSticker.IListener implemetation
	
	public void CameraStickerEvent(Cmp_BattleCameraSticker.CameraEvent cameraEvent)
	{
		switch (cameraEvent)
		{
		case Cmp_BattleCameraSticker.CameraEvent.LerpEnd:
		case Cmp_BattleCameraSticker.CameraEvent.LerpInterrupted:
			// Acts only if the win animation has already finished; a lerp that reports earlier
			// starts nothing here.
			if (isWin)
			{
				SendEventToListeners(ANIM_EVENT_PREFINALHIT, m_battle);
				PlayAnimation(ANIM_BATTLE_ICARUS_UP);
				BattleCameraSettings settings = new BattleCameraSettings(new Vector3(0f, -4f), 1f, 1f);
				battleCamera.SetSettings(settings);
			}
			break;
		case Cmp_BattleCameraSticker.CameraEvent.ShakeEnd:
			// In a final battle the final hit is reported only after the ceiling shake ends.
			if (battleState == Cmp_BattleGermesGame.BattleEvent.Final)
			{
				SendEventToListeners(ANIM_EVENT_FINALHIT, m_battle);
			}
			break;
		}
	}
	
	#endregion
	
	#region IListener<Cmp_BattleControlIcarus.State> implemetation
	
	public void Event(Cmp_BattleControlIcarus.State eventType)
	{
		switch (eventType)
		{
		case Cmp_BattleControlIcarus.State.Hit:
			break;
		}
	}
	
	#endregion
	
	#region Overriden stuff
	
	public override void BurstCoints(int quantity)
	{
		base.BurstCoints(quantity);
		
		// The stored tap is in viewport space and is converted to world space through the UI
		// camera.
		Vector3 tapPos3D = UIComponentCamera.Camera.ViewportToWorldPoint(this.tapPos);
		
		for(int n = 0; n < 10; n++)
		{
			CoinControl coin = (CoinControl)Instantiate(coinGermesPrefab);
			
			if(coin != null)
			{
				coin.targetOffset = InfoPanel.GetInstance().transform.position + new Vector3(2.25f, -0.5f);
				coin.startOffset = tapPos3D;
				// Each velocity component falls in -0.75..0.75, so coins scatter around the tap
				// point.
				coin.startVelocity = new Vector3(UnityEngine.Random.Range(-3f, 3f)*0.25f, UnityEngine.Random.Range(-3f, 3f)*0.25f);
				coin.endEffect = coinsEffect;
			}
		}
	}
	
	public override void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data) 
	{
		base.BattleGermesEvent(battleEvent, data);
		switch (battleEvent)
		{
		case Cmp_BattleGermesGame.BattleEvent.Ready:
			PlayAnimation(ANIM_BATTLE_ICARUS_START);
			break;
		case Cmp_BattleGermesGame.BattleEvent.Attak:
			switch (battleState)
			{
			case Cmp_BattleGermesGame.BattleEvent.Ready:
				PlayAnimation(ANIM_BATTLE_ICARUS_HIT);
				break;
			}
			break;
		case Cmp_BattleGermesGame.BattleEvent.DamageStart:
			switch (battleState)
			{
			case Cmp_BattleGermesGame.BattleEvent.Ready:
				PlayAnimation(ANIM_BATTLE_DAMAGE_NAME);
				break;
			}
			break;
		case Cmp_BattleGermesGame.BattleEvent.Lose:
			break;
		case Cmp_BattleGermesGame.BattleEvent.SheepTap:
			// data must be a boxed Vector3 for this cast.
			tapPos = (Vector3)data;
			break;
		}
	}
	
	#endregion
	void CellingHit()
	{
		battleControl.SetState(Cmp_BattleControlIcarus.State.Hit);
		battleCamera.Shake(true, this);
		// Detached and placed at the battle position, so the crush stays visible after this object
		// is hidden below.
		cellingCrush.transform.parent = null;
		cellingCrush.transform.position = m_battle.transform.position;
		cellingCrush.Play(ANIM_CRUSH);
		cellingCrush.gameObject.SetActiveRecursively(true);
		if (battleState == Cmp_BattleGermesGame.BattleEvent.Final)
		{
			// Example: battle at (3, 1, 0) gives (8, 20, 0), keeping the x and z offsets but a
			// fixed height of 20.
			Vector3 hitPoint = m_battle.transform.position + this.hitPoint;
			hitPoint.y = this.hitPoint.y;
			holyLight.transform.position = hitPoint;
			holyLight.Play();
			
			// Hiding this object in a final battle leaves only the crush and the holy light on
			// screen.
			gameObject.SetActiveRecursively(false);
		}
	}
	
	#region Listener implemetation
	
	public override void AnimEvent(string evName, ModelSheme mdScheme)
	{
		base.AnimEvent(evName, mdScheme);
		switch (evName)
		{
		case ANIM_BATTLE_EVENT_CELLINGHIT:
			CellingHit();
			break;
		case ANIM_BATTLE_EVENT_UP_START:
			// The start event inside the up animation announces that the final scene has started.
			SendEventToListeners(ANIM_EVENT_FINAL_SCENE_STARTED, m_battle);
			break;
		}
	}
	
	public override void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		base.AnimCycleEvent(animName, mdScheme);
		
		switch (animName)
		{
		case ANIM_BATTLE_ICARUS_START:
		case ANIM_BATTLE_DAMAGE_NAME:
		case ANIM_BATTLE_ICARUS_HIT:
			Idle();
			break;
		case ANIM_BATTLE_ICARUS_LOSE:
			break;
		case ANIM_BATTLE_ICARUS_WIN:
			isWin = true;
			break;
		case ANIM_BATTLE_ICARUS_UP:
			// Outside a final battle the detached Icarus ceiling piece plays and the final hit is
			// reported when the up animation ends.
			if (battleState != Cmp_BattleGermesGame.BattleEvent.Final)
			{
				cellingIcarus.gameObject.SetActiveRecursively(true);
				cellingIcarus.transform.parent = null;
				cellingIcarus.transform.position = m_battle.transform.position;
				cellingIcarus.Play();
				SendEventToListeners(ANIM_EVENT_FINALHIT, m_battle);
			}
			break;
		case ANIM_CRUSH:
			// Either ceiling scheme hides itself when its crush cycle ends.
			mdScheme.gameObject.SetActiveRecursively(false);
			break;
		}		
	}	
	
	#endregion
}
