/// <summary>
/// Receives the AStateChecker instance that raised a state-check event.
/// </summary>
public interface IStateCheckOperatorListener
{
	void IStateCheckerEvent(AStateChecker checker);
}
