/*
 * Drives a cloak pickup through three states, updated every LateUpdate. In PURSUIT it trails the
 * player and closes in over time. In UPWARD it rises until it leaves the play area. In LOSS it
 * follows curves from the player's position toward a fixed offset. SetState is the one place the
 * state changes: it enables the collider only for PURSUIT, sets up the loss animation, and flags
 * the hanging weights to be re-hung on the next update. The static selfRef exposes the active
 * instance's state; Initialize sets it, and Deactivate clears it after spawning fading wing
 * effects.
 */
using UnityEngine;

public class Cmp_BonusCloak : PlayObject
{
	private float time;
	
	[SerializeField]
	private GameObject fxPrefab;
	
	[SerializeField]
	private BonusWing leftWing;
	
	[SerializeField]
	private BonusWing rightWing;
	
	[SerializeField]
	private Collider selfCollider;
	
	public enum CloakState
	{
		PURSUIT,
		UPWARD,
		LOSS
	}
	
	[SerializeField]
	private float Y = 8;
	
	[SerializeField]
	private float deltaY = 1.0f;
	
	[SerializeField]
	private float pursuitTime = 20.0f;
	
	[SerializeField]
	private float pursuitSpeed = 1.0f;
	
	private float lossAnimationTime;
	
	[SerializeField]
	private float lossAnimationLength = 5.0f;
	
	private float lossZ;
	
	[SerializeField]
	private float lossLengthX = 100.0f;
	
	[SerializeField]
	private float lossY = 8.0f;
	
	private Vector2 lossStartPosition;
	
	private Vector2 lossFinishPosition;
	
	private Vector2 lossDeltaPosition;
	
	[SerializeField]
	private float lossAngleFrom = -20.0f;
	
	[SerializeField]
	private float lossAngleTo = -390.0f;
	
	private bool needToSetDeformable = false;
	
	/// <summary>
	/// Initialize also resets this, so a reused instance never resumes an old pursuit or loss.
	/// </summary>
	private CloakState state = CloakState.UPWARD;
	
	[SerializeField]
	private AnimationCurve curvePositionX = null;
	
	[SerializeField]
	private AnimationCurve curvePositionY = null;
	
	[SerializeField]
	private AnimationCurve curveAngle = null;
	
	[SerializeField]
	private Cmp_CloakWeight[] weights = null;
	
	[SerializeField]
	private BonusWing[] wings = null;
	
	[SerializeField]
	private Cmp_BonusCloakVisual cloakVisual = null;
	
	private Transform t = null;
	
	private bool needReload = false;
	
	/// <summary>
	/// Most recently initialized instance; it stays null between Deactivate and the next
	/// Initialize, so CurrentState reports UPWARD then.
	/// </summary>
	private static Cmp_BonusCloak selfRef = null;

	
	public static CloakState CurrentState
	{
		get
		{
			return selfRef == null ? CloakState.UPWARD : selfRef.state;
		}
	}
	
	private void Awake()
	{
		this.t = this.transform;
	}
	
	public override void Initialize(bool firstInit)
	{
		// Uses the transform cached in Awake.
		this.t.rotation = Quaternion.identity;
		this.state = CloakState.UPWARD;
		Cmp_BonusCloak.selfRef = this;
		this.selfCollider.enabled = false;
	}

	private void SetLossAnimation()
	{
		this.lossAnimationTime = 0;
		Vector3 startPos = this.t.position;
		// Keeps the cloak 9 units further along z for the whole loss flight.
		this.lossZ = startPos.z + 9.0f;
		this.lossStartPosition = startPos;
		// The end point is lossLengthX ahead of the start, at the fixed height lossY; only the
		// difference is kept, and UpdateLoss adds it to a start x that keeps moving.
		this.lossFinishPosition = new Vector2(this.lossStartPosition.x + this.lossLengthX, this.lossY);
		this.lossDeltaPosition = this.lossFinishPosition - this.lossStartPosition;
		// Deformation stays off during the first part of the flight; UpdateLoss turns it back on
		// at 15% progress.
		this.SetDeformable(false);
		this.needToSetDeformable = true;
	}
	
	private void SetDeformable(bool isEnabled)
	{
		for (int i = 0; i < this.weights.Length; ++i)
		{
			this.weights[i].GetComponent<CmpExDeformable>().enabled = isEnabled;
		}
		for (int i = 0; i < this.wings.Length; ++i)
		{
			this.wings[i].GetComponent<CmpExDeformable>().enabled = isEnabled;
		}
	}
	
	public void SetState(CloakState state)
	{
		// If LOSS ends before UpdateLoss reaches 15%, deformation would otherwise stay off.
		if (this.state == CloakState.LOSS && state != CloakState.LOSS)
		{
			this.SetDeformable(true);
		}
		this.state = state;
		this.selfCollider.enabled = state == CloakState.PURSUIT;
		switch (state)
		{
		case CloakState.LOSS:
			// needReload is used once by the next UpdatePursuit or UpdateLoss, which re-hangs
			// every weight.
			this.needReload = true;
			this.SetLossAnimation();
			break;
		case CloakState.PURSUIT:
			// The pursuit countdown restarts at pursuitTime on each entry into PURSUIT.
			this.time = this.pursuitTime;
			this.needReload = true;
			break;
		default:
			break;
		}
	}
	
	public CloakState State
	{
		get
		{
			return this.state;
		}
	}
	
	private void AddFX(bool setParent)
	{
		// Each effect starts at its wing's pose and spins at that wing's DeltaAngle; only the left
		// one is mirrored.
		Cmp_BonusWingFX wingFx = ((GameObject) Instantiate(this.fxPrefab, this.leftWing.transform.position, this.leftWing.transform.rotation)).GetComponent<Cmp_BonusWingFX>();
		wingFx.SetRotationVelocity(this.leftWing.DeltaAngle);
		wingFx.SetLeft();
		wingFx.transform.parent = this.t;
		
		wingFx = ((GameObject) Instantiate(this.fxPrefab, this.rightWing.transform.position, this.rightWing.transform.rotation)).GetComponent<Cmp_BonusWingFX>();
		wingFx.SetRotationVelocity(this.rightWing.DeltaAngle);
		wingFx.transform.parent = this.t;
	}
	
	public override void Deactivate()
	{
		this.AddFX(false);
		Cmp_BonusCloak.selfRef = null;
		this.selfCollider.enabled = false;
	}
	
	public override string GetKeyName()
	{
		return "_obstacles/bonusCloak";
	}
	
	private void UpdatePursuit()
	{
		PlayObject player = GameInfo.GetInstance().Player;
		
		if (this.CheckPlayer(player))
		{
			float deltaX = player.PlayTransform.position.x - 1.0f;
			
			Vector3 playerPos = this.t.position;
			
			// modifyY sets how fast the countdown runs: 1 by default, 1.2 for PlayerSheepRider and
			// 2 for PlayerBullRider, plus the levitation bonus.
			float modifyY = 1;
			if (player is PlayerSheepRider)
			{
				modifyY = 1.2f;
			}
			else if (player is PlayerBullRider)
			{
				modifyY = 2;
			}
			
			modifyY += PropertiesResolverLevitation.ValueViewInScreenCloakSpeedTotal;
	
			// The floor keeps the countdown moving forward if the bonus is strongly negative.
			if (modifyY < 0.1f)
			{
				modifyY = 0.1f;
			}
				
			// playerPos starts as the cloak's own position, so this wave uses the cloak's x from
			// the last frame.
			playerPos.y = this.Y + this.deltaY * Mathf.Sin(playerPos.x * 0.1f);
			// x = playerX - 1 + pursuitSpeed * max(0, time). With the defaults 20 and 1, the cloak
			// starts 19 units ahead and closes 1 unit per second, or 2 for PlayerBullRider. Once
			// time reaches zero it stays 1 unit behind the player.
			playerPos.x = deltaX + this.pursuitSpeed * MathUtil.Max(0.0f, this.time -= Time.deltaTime * modifyY);
			this.t.position = playerPos;
			if (this.needReload) 
			{
				this.needReload = false;
				foreach (Cmp_CloakWeight one in this.weights) 
				{
					one.Reload();
				}
			}
		}
	}
	
	private void UpdateUpward ()
	{
		float deltaTime = Time.deltaTime;
		
		this.t.Translate(0, 5 * deltaTime, 0);
		// Deactivated once it rises above y = 15 at 5 units per second.
		if (this.t.position.y > 15.0f)
		{
			PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
		}
	}
	
	private void UpdateLoss()
	{		
		PlayObject player = GameInfo.GetInstance().Player;
		
		if (player != null)
		{
			if (!(player is PlayerFall))
			{
				// While the player is not falling, the start follows the player's x, so the whole
				// flight path moves with them.
				lossStartPosition.x = player.PlayTransform.position.x;
			}
		}
		
		float animationProgress = this.lossAnimationTime / this.lossAnimationLength;
		// Each axis follows its own curve over progress 0..1. With lossAnimationLength 5,
		// deformation comes back after 0.75 s.
		Vector2 position = this.lossStartPosition + new Vector2(this.lossDeltaPosition.x * this.curvePositionX.Evaluate(animationProgress),
			this.lossDeltaPosition.y * this.curvePositionY.Evaluate(animationProgress));
		this.t.position = new Vector3(position.x, position.y, this.lossZ);
		
		if (this.needToSetDeformable && animationProgress >= 0.15f)
		{
			this.needToSetDeformable = false;
			this.SetDeformable(true);
		}
		
		if (this.needReload) 
		{
			this.needReload = false;
			foreach (Cmp_CloakWeight one in this.weights) 
			{
				one.Reload();
			}
		}
		
		this.lossAnimationTime += Time.deltaTime;
		
		if (this.lossAnimationTime >= this.lossAnimationLength)
		{
			PlayObjectStorage.GetInstance().DeactivatePlayObject(this);
		}
	}

	
	private bool CheckPlayer(PlayObject player)
	{
		// Falls back to UPWARD, and skips the move, when there is no player, the player is
		// falling, or PlayerCloakLife.CloakLost is false.
		if (player == null || player is PlayerFall || !PlayerCloakLife.CloakLost)
		{
			SetState(CloakState.UPWARD);
			return false;
		}
		return true;
	}
	
	private void LateUpdate()
	{	
		switch (this.state)
		{
		case CloakState.PURSUIT:
			this.UpdatePursuit();
			break;
		case CloakState.UPWARD:
			this.UpdateUpward();
			break;
		case CloakState.LOSS:
			this.UpdateLoss();
			break;
		}
	}
	
	
}
