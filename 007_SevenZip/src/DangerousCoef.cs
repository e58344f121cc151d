/// <summary>
/// Lives a monster loses when something hits it: a plain hit takes one, a heavier monster or a
/// flying bag takes more.
/// </summary>
public static class DangerousCoef
{
	public const int Default = 1;

	public const int CyclopusToCyclopus = 1;

	public const int CyclopusToMinotaurus = 2;

	public const int CyclopusToPowerlifterBag = 2;
}
