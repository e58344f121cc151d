/*
 * Sets up the happy-sheep variant of the rider with one life and the small sheep type. It adds an
 * extra velocity that Update ramps from SheepHappy.AdditionalVelocityBegin toward
 * AdditionalVelocityEnd and publishes to PropertiesResolverPlayer; Deactivate resets it to 0.
 */
using UnityEngine;

public class PlayerHappySheepRider : PlayerSheepRider
{
	protected Cmp_PlayerHappySheepRiderVisual playerVisual;

	protected float additionalVelocity;

	public float AdditionalVelocityWeight
	{
		get
		{
			// Normalizes the ramp to 0 at the begin value and 1 once Update has clamped it at the
			// end value.
			return (additionalVelocity - SheepHappy.AdditionalVelocityBegin) / (SheepHappy.AdditionalVelocityEnd - SheepHappy.AdditionalVelocityBegin);
		}
	}

	public override string GetKeyName()
	{
		return "_persey/PlayerHappyRider";
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		sheepRiderLifes = 1;
		additionalVelocity = 0f;
		if (firstInit)
		{
			playerVisual = GetComponentInChildren<Cmp_PlayerHappySheepRiderVisual>();
		}
		PlayerSheepRider.sheepType = PlayerSheepRider.SheepTypeEnum.SMALL_SHEEP;
		// Overrides the 0 assigned above, so the ramp always restarts from the begin value on each
		// Initialize.
		additionalVelocity = SheepHappy.AdditionalVelocityBegin;
	}

	public override void CreateDeadSheep()
	{
		base.CreateDeadSheep();
		bool flag = false;
		// flag is false here, so the spawned sheep appears one unit left of the rider with a
		// downward velocity of 10.
		Vector3 vector = (!flag) ? new Vector3(-1f, 0f) : Vector3.zero;
		Vector3 velocity = (!flag) ? new Vector3(0f, -10f) : body.velocity;
		PlayObject playObject = PlayObjectStorage.GetInstance().CreatePlayObjectByName("_obstacles/SheepHappy", selfTransform.position + vector, Quaternion.identity, null, false);
		playObject.rigidbody.velocity = velocity;
	}

	public override void Deactivate()
	{
		base.Deactivate();
		PropertiesResolverPlayer.ValueAdditionalVelocityHappySheep = 0f;
	}

	protected override void Update()
	{
		base.Update();
		// At 60 fps each frame adds (End - Begin) * AdditionalVelocityAcceleration, so
		// AdditionalVelocityWeight rises by AdditionalVelocityAcceleration per frame until clamped
		// at 1.
		additionalVelocity = MathUtil.Min(additionalVelocity + 60f * Time.deltaTime * (SheepHappy.AdditionalVelocityEnd - SheepHappy.AdditionalVelocityBegin) * SheepHappy.AdditionalVelocityAcceleration, SheepHappy.AdditionalVelocityEnd);
		PropertiesResolverPlayer.ValueAdditionalVelocityHappySheep = additionalVelocity;
	}

	public override void AddSheepocabra(bool fromPlayer = false)
	{
		base.AddSheepocabra(fromPlayer);
		if (playerVisual != null)
		{
			SheepocabraOnHeadController.Instance.AddSheepocabra(playerVisual.ModelBody, fromPlayer);
		}
	}
}
