/// <summary>
/// Set when a developer shortcut (such as starting the Hermes battle at once) has been used.
/// </summary>
public static class DeveloperMenu
{
	public static bool Activated { get; set; }
}
