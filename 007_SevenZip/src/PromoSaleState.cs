/// <summary>
/// The promo sale is offered over the result screen; with the result screen hidden it is off.
/// </summary>
public static class PromoSaleState
{
	public const ResultScreenState DISABLED = ResultScreenState.Hide;
}
