using UnityEngine;

/// <summary>
/// Holds the start market discount multiplier at 0.8 while the helmet exists and restores 1 on
/// destroy. It sets the value in Awake and again every frame, without checking isHelmetActivated.
/// </summary>
public class HelmetPirate : HelmetBase
{
	public override string[] GetDescription()
	{
		return this.description;
	}

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);
		if (firstInit)
		{
		}
	}

	public void Awake()
	{
		// Setting the value in Awake makes the discount apply before the first Update.
		PropertiesResolverStartMarket.ValueDiscountMultiplier = HelmetPirate.discountMultiplier;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		PropertiesResolverStartMarket.ValueDiscountMultiplier = 1f;
	}

	public void Update()
	{
		PropertiesResolverStartMarket.ValueDiscountMultiplier = HelmetPirate.discountMultiplier;
	}

	private const float discountMultiplier = 0.8f;

	[SerializeField]
	private string[] description;
}
