/// <summary>
/// One condition for StateCheckOpertator: a threshold value that the subclass tests in Check.
/// </summary>
public abstract class AStateChecker
{
	protected float value;

	public AStateChecker(int ID, float value)
	{
		this.value = value;
	}

	/// <summary>
	/// True once the condition holds.
	/// </summary>
	public abstract bool Check();
}
