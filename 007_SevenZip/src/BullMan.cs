using UnityEngine;

/// <summary>
/// The giant bull-man. Jumped on from above he gets angry, and a timer starts after which a bull
/// flies in for the hero to ride; run into from the side he kills and dies.
/// </summary>
public class BullMan : PlayObject, IBullMan
{
	private Transform selfTransform;
	private Collider selfCollider;
	private PlayObjectStorage storage;

	private int layerBullMan;
	private int layerDefault;

	private bool angry;
	private bool dead;

	public override string GetKeyName()
	{
		return "_obstacles/BullMan";
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			selfTransform = PlayTransform;
			selfCollider = collider;
			storage = PlayObjectStorage.GetInstance();

			layerBullMan = LayerMask.NameToLayer("_obstacles/BullMan");
			layerDefault = LayerMask.NameToLayer("Default");
		}

		angry = false;
		dead = false;
		SetLayer(layerBullMan);
	}

	/// <summary>
	/// True when the point is on his upper half, where he can be jumped on.
	/// </summary>
	public bool IsUpSide(float y)
	{
		return y > selfCollider.bounds.center.y;
	}

	/// <summary>
	/// The first stomp makes him angry and starts the bull timer; later ones only bounce.
	/// </summary>
	public void MakeAngry()
	{
		if (angry || dead)
		{
			return;
		}
		angry = true;

		storage.CreatePlayObjectByName(Constants.KEY_NAME_BULL_TIMER, selfTransform.position, Quaternion.identity, null);
	}

	public void Die()
	{
		if (dead)
		{
			return;
		}
		dead = true;

		SetLayer(layerDefault);
	}

	public override void KillPlayObject()
	{
		base.KillPlayObject();
		Die();
	}

	private void Update()
	{
		Ground ground = Ground.GetInstance();
		if (ground != null && selfTransform.position.x < ground.GetDeactivateObjectsLeftRange())
		{
			storage.DeactivatePlayObject(this);
		}
	}
}
