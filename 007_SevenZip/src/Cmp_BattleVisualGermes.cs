/*
 * Drives the Germes battle character's animations from battle events and animation callbacks.
 * Initialize registers named events and end-of-cycle callbacks with m_battle, and
 * BattleGermesEvent starts an animation for each battle phase. SetWinHitSequance and
 * SetLoseHitSequance fill animBattleQue with hit or kickFinal entries. Each time a queued
 * animation finishes, AnimCycleEvent dequeues and plays the next one, and the kickFinal, damage
 * and hitLong cycles fall back to idle once the queue is empty. AnimEvent forwards sequence events
 * to listeners and reports the pre-final and final hit as the queue runs down, and BurstCoints
 * spawns coins that fly toward the info panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;



public class Cmp_BattleVisualGermes : Cmp_BattleVisual {
	//List animation names Germes
	private const string ANIM_BATTLE_HIT_NAME = "hit";
	private const string ANIM_BATTLE_KICK_NAME = "kick";
	private const string ANIM_BATTLE_KICKFINAL_NAME = "kickFinal";
	private const string ANIM_BATTLE_SHAKE_NAME = "shake";
	private const string ANIM_BATTLE_HITLONG_NAME = "hitLong";
	private const string ANIM_BATTLE_DAMAGE_AMOUR_NAME = "damageAmour";
	
	//List animation event Germes
	public const string ANIM_EVENT_HIT = "hit";
	public const string ANIM_EVENT_SEQUENCEHIT = "sequenceHit";
	public const string ANIM_EVENT_KICK = "kick";
	public const string ANIM_EVENT_SEQUENCEKICK = "sequenceKick";	
	public const string ANIM_BATTLE_PREFINALSCENE_NAME = "preFinalScene";
	
	//List fields unique to Germes
	private string animDamage = "damage";
	/// <summary>
	/// Pending animations of the current hit sequence, consumed one per finished cycle in
	/// AnimCycleEvent.
	/// </summary>
	Queue<string> animBattleQue;
	private GameObject swich;
	
	public override void Initialize(bool firstInit = false)
	{
		base.Initialize(firstInit);
		
		if(firstInit)
		{
			m_battle.AddEvent(ANIM_EVENT_HIT, ANIM_BATTLE_HITLONG_NAME, this);
			m_battle.AddEvent(ANIM_EVENT_SEQUENCEHIT, ANIM_EVENT_HIT, this);
			m_battle.AddEvent(ANIM_EVENT_KICK, ANIM_BATTLE_KICK_NAME, this);
			m_battle.AddEvent(ANIM_EVENT_SEQUENCEKICK, ANIM_BATTLE_KICKFINAL_NAME, this);
			m_battle.AddEvent(ANIM_EVENT_FINAL_SCENE_STARTED, ANIM_BATTLE_FINALSCENE_NAME, this);

			m_battle.AddCycleEvent(ANIM_BATTLE_HITLONG_NAME, this);
			m_battle.AddCycleEvent(ANIM_EVENT_HIT, this);
			m_battle.AddCycleEvent(ANIM_BATTLE_KICKFINAL_NAME, this);
			m_battle.AddCycleEvent(ANIM_EVENT_KICK, this);
			m_battle.AddCycleEvent(ANIM_BATTLE_SHAKE_NAME, this);
			m_battle.AddCycleEvent(ANIM_BATTLE_PREFINALSCENE_NAME, this);
			
			switch (Cmp_BattleGermesGame.Type)
			{
			case Cmp_BattleGermesGame.BattleType.Amour:
				animDamage = ANIM_BATTLE_DAMAGE_AMOUR_NAME;
				m_battle.AddCycleEvent(ANIM_BATTLE_DAMAGE_AMOUR_NAME, this);
				break;
			}
		}
		// Recreated on every Initialize, so anything queued by an earlier battle is dropped.
		animBattleQue = new Queue<string>();	
		
		InitBlueEyes();	
	}
	
	private void InitBlueEyes()
	{
		// Outside discount mode the swich node is looked up once, cached, and hidden on every
		// Initialize.
		if (!MarketVisualModel.IsDiscont)
		{
			if(swich == null)
			{
				Transform nodeT = m_battle.FindNode("swich");
				if(nodeT != null)
				{
					swich = nodeT.gameObject;
				}
			}	
			if (swich != null)
			{
				swich.SetActiveRecursively(false);
			}
		}	
	}
	
	void Idle(float idleORShake)
	{
		string animName = ANIM_BATTLE_KICK_NAME;	//kick
		
		// Random.value lies in 0..1, so the argument is the chance of kick: Idle(0.25f) picks
		// shake about 75% of the time and Idle(0f) nearly always.
		if (UnityEngine.Random.value > idleORShake)
		{
			animName = ANIM_BATTLE_SHAKE_NAME; //shake
		}
		
		// Restarts only when the chosen animation differs or has stopped, so a running kick or
		// shake is not cut off.
		if(m_battle.GetCurAnimStateName() != animName || !m_battle.IsPlaying())
		{
			PlayAnimation(animName);
		}
	}
	
	public override void PlayFinalScene()
	{ 
		base.PlayFinalScene();
		PlayAnimation(ANIM_BATTLE_PREFINALSCENE_NAME);
	}
	
	public override void SetLoseHitSequance(int num)
	{
		// Example: num = 2 queues two kickFinal entries besides the one started below; each
		// kickFinal cycle end dequeues one, and after the second, idle plays.
		for (int hitIndex = 0; hitIndex < num; hitIndex++)
		{
			animBattleQue.Enqueue(ANIM_BATTLE_KICKFINAL_NAME);	//kickFinal
		}
		
		PlayAnimation(ANIM_BATTLE_KICKFINAL_NAME);
	}

	public override void SetWinHitSequance(int num, bool isFinalBattle)
	{
		if (isFinalBattle)
		{
			flyMode = FlyMode.FinalScene;
		}		
		for (int hitIndex = 0; hitIndex < num; hitIndex++)
		{
			animBattleQue.Enqueue(ANIM_BATTLE_HIT_NAME);	//hit
		}
		
		PlayAnimation(ANIM_BATTLE_HIT_NAME);
		ChangeSinFactor(0.5f);
	}
	
	void HitLong()
	{
		ProceedBattleAnim(ANIM_BATTLE_HITLONG_NAME);		
	}
	
	public override void BurstCoints(int quantity)
	{		
		base.BurstCoints(quantity);
		
		// Ten coins are spawned whatever the quantity, each starting 2.3 left and 11 above this
		// object relative to the camera, at a z one less than the info panel's, with random
		// velocity x in -0.5..1.5 and y in -1.25..0.
		for(int n = 0; n < 10; n++)
		{
			CoinControl coin = (CoinControl)Instantiate(coinGermesPrefab);
			if(coin != null)
			{
				coin.targetOffset = InfoPanel.GetInstance().transform.position + new Vector3(2.25f, -0.5f);
				
				Vector3 pos = transform.position - Camera.mainCamera.transform.position;
				pos.x -= 2.3f;
				pos.y += 11f;
				pos.z = InfoPanel.GetInstance().transform.position.z - 1f;
				
				coin.startOffset = pos;
				coin.startVelocity = new Vector3(UnityEngine.Random.Range(-2f, 6f)*0.25f, UnityEngine.Random.Range(-5f, 0f)*0.25f);
				coin.endEffect = coinsEffect;
			}
		}
	}
	
	public override void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data) 
	{
		base.BattleGermesEvent(battleEvent, data);
		
		switch (battleEvent)
		{			
		case Cmp_BattleGermesGame.BattleEvent.DamageStart:
			ProceedBattleAnim(animDamage);
			break;
		case Cmp_BattleGermesGame.BattleEvent.AttakStart:
			HitLong();
			break;
		case Cmp_BattleGermesGame.BattleEvent.Ready:
			// With a threshold of 0, Idle nearly always picks shake.
			Idle(0f);
			break;
		case Cmp_BattleGermesGame.BattleEvent.Lose:
		case Cmp_BattleGermesGame.BattleEvent.Win:
			// On win or lose, the camera moves to an offset 2.5 below centre.
			BattleCameraSettings settings = new BattleCameraSettings(new Vector3(0f, -2.5f), 1f, 1f);
			battleCamera.SetSettings(settings);
			
			break;
		}
	}
	
	#region Listener implemetation
		
	public override void AnimEvent(string evName, ModelSheme mdScheme)
	{
		base.AnimEvent(evName, mdScheme);
	
		switch (evName)
		{		
		
		case ANIM_EVENT_SEQUENCEKICK:
		case ANIM_EVENT_SEQUENCEHIT:
			// Example: with two entries queued the event is forwarded; with one left the pre-final
			// hit is also sent; with none left only the final hit is sent.
			if (animBattleQue.Count > 0)
			{
				SendEventToListeners(evName, mdScheme);
				if (animBattleQue.Count == 1)
				{
					SendEventToListeners(ANIM_EVENT_PREFINALHIT, mdScheme);
				}
			}
			else
			{
				SendEventToListeners(ANIM_EVENT_FINALHIT, mdScheme);
			}
			break;
		case ANIM_EVENT_HIT:
		case ANIM_EVENT_KICK:
			SendEventToListeners(evName, mdScheme);
			break;
		case ANIM_EVENT_FINAL_SCENE_STARTED:
			SendEventToListeners(evName, mdScheme);
			
			BattleCameraSettings settings = new BattleCameraSettings(new Vector3(0f, 0f), 1f, 1f);
			battleCamera.SetSettings(settings);
			break;
		}
		
		switch (evName)
		{		
		case ANIM_EVENT_HIT:
			// Each hit event picks a new sin hit factor between 1.5 and 2.5.
			sinHitFactor = UnityEngine.Random.Range(1.5f, 2.5f);
			break;
		}
	}
	
	public override void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		// The Amour damage animation is passed to base under the generic damage name.
		string animReserved = animName;
		
		switch (animName)
		{
		case ANIM_BATTLE_DAMAGE_AMOUR_NAME:
			animReserved = ANIM_BATTLE_DAMAGE_NAME;
			break;
		case ANIM_EVENT_HIT:
			// Win hits chain here: each finished hit starts the next queued entry, and with the
			// queue empty nothing new is started.
			if (animBattleQue.Count > 0)
			{
				PlayAnimation(animBattleQue.Dequeue());
				ChangeSinFactor(0.5f);
			}
			break;			
		case ANIM_BATTLE_IDLE_NAME:
			switch (curEvent)
			{
			case Cmp_BattleGermesGame.BattleEvent.Ready:
			case Cmp_BattleGermesGame.BattleEvent.Steady:
				// During Ready or Steady, idle is followed by kick with chance 0.9875 and
				// otherwise by shake.
				if (UnityEngine.Random.value > 0.0125f)
				{
					PlayAnimation(ANIM_BATTLE_KICK_NAME);
				}
				else
				{
					PlayAnimation(ANIM_BATTLE_SHAKE_NAME);
				}
				break;
			default:
				Idle(0.25f);
				break;
			}
			break;
		case ANIM_BATTLE_PREFINALSCENE_NAME:
			PlayAnimation(ANIM_BATTLE_FINALSCENE_NAME);
			break;
		case ANIM_BATTLE_KICKFINAL_NAME:
		case ANIM_BATTLE_DAMAGE_NAME:
		case ANIM_BATTLE_HITLONG_NAME:
			// Lose kicks, damage and the long hit continue with any queued animation, and
			// otherwise return to idle.
			if (animBattleQue.Count > 0)
			{
				PlayAnimation(animBattleQue.Dequeue());
			}
			else
			{
				PlayAnimation(ANIM_BATTLE_IDLE_NAME);
			}
			break;
		}
		
		// Called after the next animation has been chosen, with the mapped name.
		base.AnimCycleEvent(animReserved, mdScheme);
	}
	
	#endregion
}
