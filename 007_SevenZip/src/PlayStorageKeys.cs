/// <summary>
/// Keys of the hero's play objects in PlayObjectStorage; the hero's layers carry the same names.
/// </summary>
public static class PlayStorageKeys
{
	public const string PLAYER = Constants.KEY_PATH_PERSEY + "Player";
	public const string PLAYER_FALL = Constants.KEY_PATH_PERSEY + "PlayerFall";
	public const string PLAYER_SHEEP_RIDER = Constants.KEY_PATH_PERSEY + "PlayerSheepRider";
	public const string PLAYER_HAPPY_RIDER = Constants.KEY_PATH_PERSEY + "PlayerHappyRider";
	public const string PLAYER_BULL_RIDER = Constants.KEY_PATH_PERSEY + "PlayerBullRider";
	public const string OTHER_HELMET = Constants.KEY_PATH_OTHER + "Helmet";
	public const string BONYS_CLOAK = Constants.KEY_PATH_OBSTACLES + "bonusCloak";
}
