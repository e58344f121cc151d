/// <summary>
/// Comic picture identifiers; None is -1 and Runner starts the zero-based sequence.
/// </summary>
public enum ComicsPicture
{
	None = -1,

	Runner = 0,
	Survival,
	Barrier,
	Sheep,
	PowerLifter,
	Pullers,
	Bullman,
	Hermes,
	Final
}
