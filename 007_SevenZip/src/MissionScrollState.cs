/// <summary>
/// Mission scroll screens, from description and terms through confirmation to outcomes.
/// </summary>
public enum MissionScrollState
{
	Description,

	Terms,

	Confirm,

	ThankYou,

	NoMoney,

	Success
}
