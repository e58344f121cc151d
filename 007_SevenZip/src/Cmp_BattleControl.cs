using UnityEngine;

/// <summary>
/// Flies the Hermes battle up into the sky: while the battle is on, it rises toward MaxFlyHeight,
/// the height the battle sky puts its clouds at and the sky background follows.
/// </summary>
public class Cmp_BattleControl : ComponentBase
{
	[SerializeField]
	private float maxFlyHeight = 20f;
	/// <summary>
	/// The share of the way left to MaxFlyHeight the battle climbs per second.
	/// </summary>
	[SerializeField]
	private float flyUpSpeed = 1f;

	private Transform battleTransform;

	private static Cmp_BattleControl instance;

	public static Cmp_BattleControl Instance
	{
		get { return instance; }
	}

	public float MaxFlyHeight
	{
		get { return maxFlyHeight; }
	}

	protected virtual void Awake()
	{
		instance = this;
	}

	public override void Initialize(bool firstInit)
	{
		battleTransform = playObject.PlayTransform;
	}

	protected virtual void Update()
	{
		Vector3 pos = battleTransform.position;
		pos.y = MathUtil.Lerp(pos.y, maxFlyHeight, MathUtil.Min(1f, Time.deltaTime * flyUpSpeed));
		battleTransform.position = pos;
	}
}
