/// <summary>
/// One condition for StateCheckOpertator: an id and a threshold value that the subclass tests in
/// Check.
/// </summary>
public abstract class AStateChecker
{
	protected int id;

	protected float value;

	public AStateChecker(int ID, float value)
	{
		this.id = ID;
		this.value = value;
	}

	public int ID
	{
		get { return id; }
	}

	/// <summary>
	/// True once the condition holds.
	/// </summary>
	public abstract bool Check();
}
