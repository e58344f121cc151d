/*
 * Plays the hero's revival animation at a given point and, when that clip's cycle ends, spawns a
 * fresh player and restarts gameplay. The clip is the hole variant or the jump variant. Initialize
 * must run once with firstInit true before Play, so the cycle callbacks and the sound index exist.
 * Play also gives the helmet heart bonus, plays the resurrect sound and sends ReviveStarted
 * through a static listener list shared by every instance. AnimCycleEvent then calls CreatePlayer,
 * which starts a one-second coroutine that returns this object to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerRevivalAnimation : PlayObject, IAnimEventListener
{
	private const string ANIM_NAME_PERSEY_JUMP = "jump";	
	private const string ANIM_NAME_PERSEY_HOLE = "hole";
	private const string PERSY_RESURRECT = "Hero/Resurrect";
	
	[SerializeField]
	private ModelSheme perseyRevivalAnim = null;
	[SerializeField]
	private FM2_Icon heart = null;
	private int resurrectSoundIndex;
	
	/// <summary>
	/// Created lazily by InitializeListenersList and set to null in OnDestroy, so listeners added
	/// before this object is destroyed are dropped and later calls start with a new, empty list.
	/// </summary>
	private static ListenerOperator<PlayerRevivalEvent> listenerOp = null;
	
	public override string GetKeyName()
	{
		return "_persey/StartRevival";
	}
	
	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			// Добавляем ивент на временные фиксированные анимации
			// чтобы после окончания анимации создать новый объект
			// Если же этого не сделать то анимация никогда не закончиться
			InitializeListenersList();
			perseyRevivalAnim.AddCycleEvent(ANIM_NAME_PERSEY_JUMP, this);
			perseyRevivalAnim.AddCycleEvent(ANIM_NAME_PERSEY_HOLE, this);
			resurrectSoundIndex = SoundsPlayer.Instance.GetFoldexIndex(PERSY_RESURRECT);
		}		
	}
	
	public void Play(Vector3 pos)
	{
		perseyRevivalAnim.transform.position = pos;
		if (Cmp_PlayerFallAnimationPlayer.inHole)
		{
			perseyRevivalAnim.Play(ANIM_NAME_PERSEY_HOLE);
		}
		else
		{
			perseyRevivalAnim.Play(ANIM_NAME_PERSEY_JUMP);
		}
		if (HelmetBackground.isEquiped)
		{
			// The copy is only used to run its power-up and to act as a template for the lives
			// controller; it is destroyed at the end of this block.
			FM2_Icon h = (FM2_Icon)Instantiate(heart);
			h.renderer.sharedMaterial = FM2_LevelStartMarket.Instance.IconMaterial;
			h.gameObject.layer = LayerMask.NameToLayer("UI_Components");
			h.transform.parent = null;
			h.PowerUp.Execute();
			Camera uiCam = GameObject.FindGameObjectWithTag("UI_Camera").camera;
			// Adding the offset between the UI camera and the main camera moves this object's
			// world position into the UI camera's view; raising y by one puts the heart above it.
			Vector3 newPos = base.transform.position + uiCam.transform.position - Camera.mainCamera.transform.position;
			newPos.z = -0.1f;
			++newPos.y;
			FM2_AdditionalLifesController.Instance.AddBonusLife(newPos, h, false);
			Destroy(h.gameObject);
		}
		HelmetAmour.PlayerRevival();
		SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic
				, resurrectSoundIndex, QueueType.NotEnqueueForce);
        PlayerRevivalAnimation.listenerOp.SendEvent(PlayerRevivalEvent.ReviveStarted);
	}
	
	public void AnimEvent(string eventName, ModelSheme mdScheme)
	{
	}
	
	public void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		if (mdScheme == perseyRevivalAnim)
		{
			switch(animName)
			{
				case ANIM_NAME_PERSEY_JUMP:
					CreatePlayer();
					break;
				case ANIM_NAME_PERSEY_HOLE:
					// Raised before CreatePlayer runs, so the flag is already set while the new
					// player is being created.
					Player.inHoleCreate = true;
					PlayObject p = CreatePlayer();
					if (p != null)
					{
						(p as Player).FallInHole(true, false);
					}
					break;
			}			
		}
	}
	
	private static void InitializeListenersList()
	{
		if (PlayerRevivalAnimation.listenerOp == null)
		{
			PlayerRevivalAnimation.listenerOp = new ListenerOperator<PlayerRevivalEvent>();
		}
	}
	
	public static void AddListener( IListener<PlayerRevivalEvent> listener )
	{
		InitializeListenersList();
		PlayerRevivalAnimation.listenerOp.AddListener(listener);
	}
	
	public static void RemoveListener( IListener<PlayerRevivalEvent> listener )
	{
		InitializeListenersList();
		PlayerRevivalAnimation.listenerOp.RemoveListener(listener);
	}
	
	void OnDestroy() 
	{
		PlayerRevivalAnimation.listenerOp = null;
	}
	
	private PlayObject CreatePlayer()
	{
		// The coroutine runs on this object, so further down the object is only moved away, not
		// deactivated; it goes back to the pool one second later, in WaitForSheep.
		base.StartCoroutine(this.WaitForSheep());
		PlayObject player = PlayObjectStorage.GetInstance().CreatePlayObjectByName("_persey/Player", this.perseyRevivalAnim.transform.position, Quaternion.identity, null, false);
		PlayerCloakLife.NewLevel();
		OutfitItem outfit = OutfitManager.GetOutfitInTypeSlot(OutfitType.HELMET);
		if (outfit != null)
		{
			outfit.LevelStart();
			HelmetBase[] helmets = outfit.GetComponents<HelmetBase>();
			// Only the first HelmetInferno component found is accelerated.
			foreach (HelmetBase helmet in helmets)
			{
				if (helmet is HelmetInferno)
				{
					(helmet as HelmetInferno).Accelerate();
					break;
				}
			}
		}
		MainThread.GetInstance().StartGamePlay();
		
		base.transform.Translate(-100f, 100f, 0f);
		Cmp_CameraSticker cameraSticker = (Cmp_CameraSticker)Cmp_CameraStickerBase.currentCameraSticker;
		if (cameraSticker != null)
		{
			cameraSticker.InitRevival();
		}
		return player;
	}
	
	private IEnumerator<WaitForSeconds> WaitForSheep()
	{
		yield return new WaitForSeconds(1f);
		HelmetSheep.NeedSheep();
		PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
	}
}
