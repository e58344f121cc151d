/// <summary>
/// Receives material color controller events identified by an integer ID.
/// </summary>
public interface IMaterialColorControllerListener
{
	void IMaterialColorControllerEvent(int eventID);
}
