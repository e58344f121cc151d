/// <summary>
/// Events handed to the tasks as points. Falling into the lava of a location is the event
/// TaskCompleteLocation counts as "player in hole".
/// </summary>
public enum TaskType
{
	PlayWithLocation = TaskCompleteLocation.Action.PlayerInHole
}
