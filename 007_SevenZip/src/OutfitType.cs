/// <summary>
/// Outfit slots: helmet or face, valued 0 and 1.
/// </summary>
public enum OutfitType
{
	HELMET,
	FACE
}
