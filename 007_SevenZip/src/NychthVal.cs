/// <summary>
/// Value type grouping a long time, an integer meter and a float visual.
/// </summary>
public struct NychthVal
{
	public long time;
	public int meter;
	public float visual;
}
