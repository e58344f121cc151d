/*
 * While activated, sets the player's helmet speed multiplier to speedMultiplier (1.1 by default)
 * every frame. On destroy it goes back to 1, which leaves speed unchanged. Update is virtual so
 * subclasses can replace it.
 */
using UnityEngine;

public class HelmetPerseyPower : HelmetBase
{
	public override string[] GetDescription()
	{
		return this.description;
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		PropertiesResolverPlayer.ValueSpeedMultiplierHelmet = 1f;
	}

	public virtual void Update()
	{
		if (isHelmetActivated)
		{
			PropertiesResolverPlayer.ValueSpeedMultiplierHelmet = speedMultiplier;
		}
	}

	[SerializeField]
	private string[] description;

	[SerializeField]
	private float speedMultiplier = 1.1f;
}
