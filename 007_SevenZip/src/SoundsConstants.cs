/// <summary>
/// Holds float constants for sound levels and timings. The theme levels lie between 0.16 and 0.6,
/// below the 1 used by most of the other volume values, and the replica intervals are paired as a
/// minimum of 15 and a maximum of 25. Being const, these values are compiled into each place that
/// uses them.
/// </summary>
public class SoundsConstants
{
	public const float PERSEY_VOLUME_BATTLE_HERMES = 1f;
	public const float HERMES_VOLUME_FLY_OUT_CIRCLE = 1f;
	public const float BONUS_VOLUME = 1f;
	public const float BULL_LAUNCH_VOLUME = 1f;
	public const float BULL_MOO_VOLUME = 1f;
	public const float SHEEP_FLY_LAND_VOLUME = 1f;
	public const float SHEEP_FLY_PLANE_VOLUME = 1f;
	public const float PERSEY_JUMP_ON_SUPPORT = 0.7f;
	public const float PERSEY_JUMP_VARIANT_2 = 1f;
	public const float PERSEY_JUMPON_SIMPLE = 1f;
	public const float MENU_THEME_VOLUME = 0.56f;
	public const float GAME_THEME_VOLUME = 0.56f;
	public const float GAME_THEME_2_VOLUME = 0.46f;
	public const float HERMES_RUN_THEME_VOLUME = 0.46f;
	public const float HERMES_THEME_VOLUME = 0.46f;
	public const float GAME_OVER_THEME = 0.16f;
	public const float MUSIC_AFTER_FINISH = 0.2f;
	public const float INFERNO_THEME = 0.6f;
	public const float WINTER_THEME = 0.55f;
    public const float PERSEY_MIN_REPLIC_INTERVAL = 15f;
    public const float PERSEY_MAX_REPLIC_INTERVAL = 25f;
	
	public const float MULTY_INTERVAL = 3f;
	public const float HADES_SIREN_INTERVAL = 3f;
	public const float HADES_BUGAGA_TIMEOUT = 6f;
	
	public const float RUNNER_REPLIC_VOLUME_COEF = 0.6f;
}
