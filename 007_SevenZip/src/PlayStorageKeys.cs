/// <summary>
/// Keys of the hero's play objects in PlayObjectStorage; the hero's layers carry the same names.
/// </summary>
public static class PlayStorageKeys
{
	public const string PLAYER = Constants.KEY_NAME_PLAYER;
	public const string PLAYER_FALL = Constants.KEY_NAME_PLAYER_FALL;
	public const string PLAYER_SHEEP_RIDER = Constants.KEY_NAME_PLAYER_SHEEP_RIDER;
	public const string PLAYER_HAPPY_RIDER = Constants.KEY_NAME_PLAYER_HAPPY_RIDER;
	public const string PLAYER_BULL_RIDER = Constants.KEY_NAME_PLAYER_BULL_RIDER;
	public const string OTHER_HELMET = Constants.KEY_NAME_HELMET;
	public const string BONYS_CLOAK = Constants.KEY_NAME_BONUS_CLOAK;
}
