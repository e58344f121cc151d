/// <summary>
/// Persey start events; Middle is declared after End, so its value is 3.
/// </summary>
public enum PerseyStartEvent
{
	None,

	Start,

	End,

	Middle
}
