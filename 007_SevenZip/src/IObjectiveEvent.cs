/// <summary>
/// Told by ObjectiveController when a mission in a slot is completed.
/// </summary>
public interface IObjectiveEvent
{
	void ObjectiveCompleated(Objective objective);
}
