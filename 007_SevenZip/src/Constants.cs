/// <summary>
/// Holds shared compile-time constants: Unity tag names, resource key names, layer names, effect
/// names, a level-pack enum, z-depth values and a few tuning numbers. Key names are built by
/// putting a folder-like path constant ending in '/' in front of a short name. Several layer
/// constants reuse those keys, so one edit can change a key and a layer at once. Every member is a
/// const or a nested enum, so the values are baked into the calling code at compile time. The class
/// holds no state and needs no call order.
/// </summary>
public class Constants
{
    #region Tags

    /// <summary>
    /// Plain key with no path prefix, unlike the KEY_NAME constants below.
    /// </summary>
    public const string ASSET_BUNDLE_NAMES = "assetBundleNames";

    /// <summary>
    /// Path prefixes for key names. Each ends in '/', so KEY_PATH_OBSTACLES + "Barrier" yields
    /// "_obstacles/Barrier" with no separator added by the caller.
    /// </summary>
    public const string KEY_PATH_MINIGAME = "_minigame/";
    public const string KEY_PATH_OBSTACLES = "_obstacles/";
    public const string KEY_PATH_OTHER = "_other/";
    public const string KEY_PATH_PERSEY = "_persey/";
    public const string KEY_PATH_EFFECTS = "_effects/";

    /// <summary>
    /// Tag strings are bare names with no path prefix. Unity compares tags as exact strings, so
    /// these must match the scene objects' tags character for character, case included.
    /// </summary>
    public const string TAG_BARRIER = "Barrier";

    public const string TAG_BIGBARRIER = "BigBarrier";

    public const string TAG_BARRIER_FLY = "FlyBarrier";

    public const string TAG_BULL = "Bull";

    public const string TAG_BULL_MAN = "BullMan";

    public const string TAG_COIN = "Coin";

    public const string TAG_GROUND = "Ground";

    public const string TAG_PLAYER = "Player";

    public const string TAG_PLAYER_BULL_RIDER = "PlayerBullRider";

    public const string TAG_PLAYER_SHEEP_RIDER = "PlayerSheepRider";

    public const string TAG_PLAYER_KENTAURUS_RIDER = "PlayerKentaurusRider";

    public const string TAG_HOLE = "Hole";

    public const string TAG_HOLE_RIGHT = "HoleRight";

    public const string TAG_PLAYER_FALL = "PlayerFall";

    public const string TAG_POWER_LIFTER = "PowerLifter";

    public const string TAG_POWER_LIFTER_BAG = "PowerLifterBag";

    public const string TAG_POWER_LIFTER_STICK = "PowerLifterStick";

    public const string TAG_RUNNER = "Runner";

    public const string TAG_SHEEP = "Sheep";

    public const string TAG_SHEEP_HAPPY = "SheepHappy";

    public const string TAG_CYCLOPUS = "Cyclopus";

    public const string TAG_MINOTAURUS = "Minotaurus";

    public const string TAG_SHEEPOCABRA = "Sheepocabra";

    public const string TAG_KENTAURUS = "Kentaurus";

    public const string TAG_KENTAURUS_HEAD = "KentaurusHead";

    public const string TAG_SHEEP_CORPSE = "SheepCorpse";

    public const string TAG_ROPERS = "Ropers";

    public const string TAG_SHEEP_ROPE = "SheepRope";

    public const string TAG_SHEEP_FLY = "SheepFly";

    /// <summary>
    /// The value has an underscore, "SheepFly_Ground", that the constant name lacks, so search by
    /// value when matching scene tags.
    /// </summary>
    public const string TAG_SHEEP_FLY_ON_GROUND = "SheepFly_Ground";

    public const string TAG_SHEEP_BAG = "SheepBag";

    public const string TAG_SHEEP_BAG_BANG = "SheepBagBang";

    public const string TAG_SHEEP_BULLET = "SheepBullet";

    /// <summary>
    /// The value is "HighScoreStatue", not "Statue". KEY_NAME_STATUE uses the same short name under
    /// the obstacles prefix.
    /// </summary>
    public const string TAG_STATUE = "HighScoreStatue";

    public const string TAG_STATUE_HEAD = "StatueHead";

    public const string TAG_BATTLEGERMES = "BattleGermes";

    public const string TAG_GERMES = "Germes";

    public const string TAG_LAVA_SPLASH = "LavaSplash";

    /// <summary>
    /// The value matches the short name in KEY_NAME_LAVA_SPLASH_LAST, "LavaSplashLastFrame".
    /// </summary>
    public const string TAG_LAVA_SPLASH_LAST = "LavaSplashLastFrame";

    public const string TAG_SHEEP_BASKET = "SheepBasket";

    public const string TAG_TEARED_HEAD = "TearedHead";

    public const string TAG_HADES_HIT = "HadesHit";

    #endregion

    #region Keys

    /// <summary>
    /// Each key is a path prefix plus a short name, joined into one string at compile time. For
    /// example, KEY_NAME_BARRIER is "_obstacles/Barrier". The prefix groups obstacles, minigame
    /// pieces, other objects, player variants and effects.
    /// </summary>
    public const string KEY_NAME_BARRIER = KEY_PATH_OBSTACLES + "Barrier";

    public const string KEY_NAME_BARRIER_FLY = KEY_PATH_OBSTACLES + "FlyBarrier";

    public const string KEY_NAME_BATTLE_GERMES = KEY_PATH_MINIGAME + "BattleGermes";

    public const string KEY_NAME_BATTLE_GERMES_DEVILSHEEP = KEY_PATH_MINIGAME + "DevilSheep";

    public const string KEY_NAME_BATTLE_GERMES_AMOUR = KEY_PATH_MINIGAME + "DevilAmour";

    public const string KEY_NAME_SACRIFICE_DEVILSHEEP = KEY_PATH_MINIGAME + "SacrificeDevilSheep";

    public const string KEY_NAME_BATTLE_GERMES_DEVILSHEEP_BOOM = KEY_PATH_MINIGAME + "DevilSheepBoom";

    public const string KEY_NAME_GERMES = KEY_PATH_MINIGAME + "Germes";

    /// <summary>
    /// These two revival keys carry no path prefix, so they resolve to the bare names.
    /// </summary>
    public const string KEY_NAME_REVIVAL_LIGHTNING = "revivalLightning";

    public const string KEY_NAME_REVIVAL_SMOKE = "revivalSmoke";

    public const string KEY_NAME_HOLE = KEY_PATH_OBSTACLES + "Hole";

    public const string KEY_NAME_LAVA_SPLASH = KEY_PATH_EFFECTS + "LavaSplash";

    public const string KEY_NAME_LAVA_SPLASH_LAST = KEY_PATH_EFFECTS + "LavaSplashLastFrame";

    public const string KEY_NAME_HADES = KEY_PATH_MINIGAME + "Hades";

    public const string KEY_NAME_TEARED_HEAD = KEY_PATH_MINIGAME + "TearedHead";

    public const string KEY_NAME_BONUS_CLOAK = KEY_PATH_OBSTACLES + "bonusCloak";

    public const string KEY_NAME_BONUS_MAGNET = KEY_PATH_OBSTACLES + "bonusMagnet";

    public const string KEY_NAME_BONUS_PANDORA = KEY_PATH_OBSTACLES + "bonusPandora";

    public const string KEY_NAME_BONUS_SHIELD = KEY_PATH_OBSTACLES + "bonusShield";

    public const string KEY_NAME_BONUS_HEART = KEY_PATH_OBSTACLES + "bonusHeart";

    public const string KEY_NAME_BONUS_COIN = KEY_PATH_OBSTACLES + "bonusCoin";

    public const string KEY_NAME_BONUS_SPECIAL = KEY_PATH_OBSTACLES + "bonusSpecial";

    public const string KEY_NAME_BONUS_TIME = KEY_PATH_OBSTACLES + "bonusTime";

    public const string KEY_NAME_BONUS_SHEEP_BULLET = KEY_PATH_OBSTACLES + "bonusSheepBullet";

    public const string KEY_NAME_BONUS_PROPELLER = KEY_PATH_OBSTACLES + "bonusPropeller";

    public const string KEY_NAME_BONUS_SHEEPBERSERK = KEY_PATH_OBSTACLES + "bonusSheepBerserk";

    public const string KEY_NAME_BONUS_X = KEY_PATH_OBSTACLES + "bonusX";

    public const string KEY_NAME_BULL = KEY_PATH_OTHER + "Bull";

    public const string KEY_NAME_BULLFALLED = KEY_PATH_OTHER + "BullFalled";

    public const string KEY_NAME_BULLMAN = KEY_PATH_OBSTACLES + "BullMan";

    public const string KEY_NAME_BULL_TIMER = KEY_PATH_OTHER + "BullTimer";

    public const string KEY_NAME_COIN = KEY_PATH_OBSTACLES + "Coin";

    public const string KEY_NAME_COIN_5 = KEY_PATH_OBSTACLES + "Coin5";

    public const string KEY_NAME_HELMET = KEY_PATH_OTHER + "Helmet";

    public const string KEY_NAME_MEGACOIN = KEY_PATH_OBSTACLES + "MegaCoin";

    public const string KEY_NAME_MEGACOIN_SOUND = KEY_PATH_OBSTACLES + "MegaCoinSound";

    public const string KEY_NAME_PLAYER = KEY_PATH_PERSEY + "Player";

    /// <summary>
    /// The persey prefix is joined twice here, giving "_persey/_persey/StartAnim". GameStarter
    /// passes that same literal, so the two must change together.
    /// </summary>
    public const string KEY_NAME_PLAYER_START = KEY_PATH_PERSEY + KEY_PATH_PERSEY + "StartAnim";

    public const string KEY_NAME_PLAYER_REVIVAL = KEY_PATH_PERSEY + "StartRevival";

    public const string KEY_NAME_PLAYER_BULL_RIDER = KEY_PATH_PERSEY + "PlayerBullRider";

    public const string KEY_NAME_PLAYER_FALL = KEY_PATH_PERSEY + "PlayerFall";

    public const string KEY_NAME_PLAYER_SHEEP_RIDER = KEY_PATH_PERSEY + "PlayerSheepRider";

    public const string KEY_NAME_PLAYER_HAPPY_RIDER = KEY_PATH_PERSEY + "PlayerHappyRider";

    public const string KEY_NAME_POWER_LIFTER = KEY_PATH_OBSTACLES + "PowerLifter";

    /// <summary>
    /// Keyed under the other prefix. LAYER_POWER_LIFTER_BAG below spells the same short name under
    /// the obstacles prefix, so the key and layer strings differ.
    /// </summary>
    public const string KEY_NAME_POWER_LIFTER_BAG = KEY_PATH_OTHER + "PowerLifterBag";

    public const string KEY_NAME_POWER_LIFTER_STICK = KEY_PATH_OTHER + "PowerLifterStick";

    public const string KEY_NAME_RUNNER = KEY_PATH_OBSTACLES + "Runner";

    public const string KEY_NAME_RUNNER_BOT = KEY_PATH_OBSTACLES + "RunnerBot";

    public const string KEY_NAME_RUNNER_OVERTAKE = KEY_PATH_MINIGAME + "RunnerOvertake";

    public const string KEY_NAME_RUNNER_START = KEY_PATH_OTHER + "RunnerStartAnim";

    public const string KEY_NAME_SHEEP = KEY_PATH_OBSTACLES + "Sheep";

    public const string KEY_NAME_SHEEP_MODEL = KEY_PATH_OBSTACLES + "SheepXsi";

    public const string KEY_NAME_SHEEP_HAPPY = KEY_PATH_OBSTACLES + "SheepHappy";

    public const string KEY_NAME_CYCLOPUS = KEY_PATH_OBSTACLES + "Cyclopus";

    public const string KEY_NAME_MINOTAURUS = KEY_PATH_OBSTACLES + "Minotaurus";

    public const string KEY_NAME_SHEEPOCABRA = KEY_PATH_OBSTACLES + "Sheepocabra";

    public const string KEY_NAME_KENTAURUS = KEY_PATH_OBSTACLES + "Kentaurus";

    public const string KEY_NAME_SHEEP_CORPSE = KEY_PATH_OTHER + "SheepCorpse";

    /// <summary>
    /// The value ends in "Ropers5". KEY_NAME_ROPERS_NUM holds "_obstacles/Ropers", the same string
    /// as LAYER_ROPERS.
    /// </summary>
    public const string KEY_NAME_ROPERS = KEY_PATH_OBSTACLES + "Ropers5";

    public const string KEY_NAME_ROPERS_NUM = KEY_PATH_OBSTACLES + "Ropers";

    public const string KEY_NAME_ROPER = KEY_PATH_OTHER + "Roper";

    public const string KEY_NAME_SHEEP_ROPE = KEY_PATH_OTHER + "SheepRope";

    public const string KEY_NAME_SHEEP_FLY = KEY_PATH_OTHER + "SheepFly";

    public const string KEY_NAME_SHEEP_BAG = KEY_PATH_OTHER + "SheepBag";

    public const string KEY_NAME_SHEEP_BAG_BANG = KEY_PATH_OTHER + "SheepBagBang";

    public const string KEY_NAME_SHEEP_BULLET = KEY_PATH_OTHER + "SheepBullet";

    public const string KEY_NAME_STATUE = KEY_PATH_OBSTACLES + "HighScoreStatue";

    public const string KEY_NAME_STATUE_FALL = KEY_PATH_OBSTACLES + "HighScoreStatueFall";

    #endregion

    #region Layers

    /// <summary>
    /// Many layer names alias key constants, so the layer string equals the key, for example
    /// "_obstacles/Barrier". Renaming such a key renames the layer string too.
    /// </summary>
    public const string LAYER_BARRIER = KEY_NAME_BARRIER;

    /// <summary>
    /// Water and Ignore Raycast are Unity's built-in layer names, so these must keep their exact
    /// spelling, including the space.
    /// </summary>
    public const string LAYER_WATER = "Water";

    public const string LAYER_IGNORE_RAYCAST = "Ignore Raycast";

    /// <summary>
    /// Same value as LAYER_BULLMAN below: both resolve to "_obstacles/BullMan".
    /// </summary>
    public const string LAYER_BULL_BULLMAN = KEY_NAME_BULLMAN;

    public const string LAYER_BULL = KEY_NAME_BULL;

    /// <summary>
    /// Giant has a layer but no matching key constant. The value is "_obstacles/Giant".
    /// </summary>
    public const string LAYER_GIANT = KEY_PATH_OBSTACLES + "Giant";

    public const string LAYER_CASPER = "Casper";

    public const string LAYER_COIN = KEY_NAME_COIN;

    public const string LAYER_GROUND = "Ground";

    public const string LAYER_PLAYER = KEY_NAME_PLAYER;

    public const string LAYER_PLAYER_BULL_RIDER = KEY_NAME_PLAYER_BULL_RIDER;

    public const string LAYER_POWER_LIFTER = KEY_NAME_POWER_LIFTER;

    /// <summary>
    /// Built from the obstacles prefix directly rather than from KEY_NAME_POWER_LIFTER_BAG, giving
    /// "_obstacles/PowerLifterBag". The dead variant below adds a "_dead" suffix.
    /// </summary>
    public const string LAYER_POWER_LIFTER_BAG = KEY_PATH_OBSTACLES + "PowerLifterBag";

    public const string LAYER_POWER_LIFTER_BAG_DEAD = KEY_PATH_OBSTACLES + "PowerLifterBag_dead";

    public const string LAYER_RUNNER = KEY_NAME_RUNNER;

    public const string LAYER_SHADOW = "Shadow";

    public const string LAYER_SHEEP = KEY_NAME_SHEEP;

    public const string LAYER_SHEEP_FLY = KEY_NAME_SHEEP_FLY;

    public const string LAYER_SHEEP_BAG = KEY_NAME_SHEEP_BAG;

    public const string LAYER_SHEEP_BAG_BANG = KEY_NAME_SHEEP_BAG_BANG;

    public const string LAYER_ROPERS = KEY_PATH_OBSTACLES + "Ropers";

    public const string LAYER_BULLMAN = KEY_NAME_BULLMAN;

    public const string LAYER_UI_COMPONENTS = "UI_Components";

    #endregion
    #region Effects

    /// <summary>
    /// Only the combo effect carries the effects prefix, "_effects/Combo". The other effect names
    /// here are bare.
    /// </summary>
    public const string EFFECT_COMBO = KEY_PATH_EFFECTS + "Combo";

    public const string EFFECT_COMBO_END = "ComboEnd";

    public const string EFFECT_SHEEP_BANG = "EffectSheepBang";

    public const string EFFECT_SHEEP_EXPLODE = "PowerSheepExplosion";

    #endregion

    #region Effect parameters

    /// <summary>
    /// Bare effect names with no path prefix, so any lookup by these strings uses them as written.
    /// </summary>
    public const string EFFECT_DUST_FLASH_BACK = "DustFlashBack";

    public const string EFFECT_DUST_FLASH_FRONT = "DustFlashFront";

    public const string EFFECT_DUST_CLOUD = "DustCloud";

    public const string EFFECT_DUST_SHEEP = "SheepDust";

    public const string EFFECT_DUST_BUILDING_FRONT = "DustBuildingFront";

    public const string EFFECT_DUST_BUILDING_BACK = "DustBuildingBack";
    #endregion

    /// <summary>
    /// Members take the default values 0 to 9 in order: SURVIVAL is 0, ALL is 8 and UNKNOWN is 9.
    /// Inserting or reordering members shifts the numbers of the later ones for any code that casts
    /// these to int.
    /// </summary>
    public enum LevelPack
    {
        SURVIVAL,
        RUNNER,
        BARRIER,
        SHEEP,
        POWERLIFTER,
        ROPERS,
        BULLMAN,
        HERMES,
        ALL,
        UNKNOWN
    }

    /// <summary>
    /// Equals the 1-unit step between most neighbouring Z_POS values below.
    /// </summary>
    public const float Z_DELTA = 1f;

    /// <summary>
    /// Depth values rise one unit per slot, from front effects at 0 to barriers at 12, so most
    /// object kinds get their own z slot. Fitting a new kind between two slots means shifting the
    /// later values.
    /// </summary>
    public const float Z_POS_FRONT_EFFECT = 0f;

    public const float Z_POS_DUST = 1f;

    public const float Z_POS_PLAYER = 2f;

    public const float Z_POS_SHEEP = 3f;

    public const float Z_POS_RUNNER = 4f;

    public const float Z_POS_BULL = 5f;

    /// <summary>
    /// Bull and bull man share the value 5, so they sit at the same depth. The next slot, the power
    /// lifter, is 6.
    /// </summary>
    public const float Z_POS_BULL_MAN = 5f;

    public const float Z_POS_POWER_LIFTER = 6f;

    public const float Z_POS_SHEEP_FLY = 7f;

    public const float Z_POS_ROPERS = 8f;

    public const float Z_POS_SHEEP_ROPE = 9f;

    public const float Z_POS_COINS = 10f;

    public const float Z_POS_BACK_EFFECT = 11f;

    public const float Z_POS_BARRIER = 12f;

    /// <summary>
    /// A factor of 1.1 is 10% above unit scale, and the yellow factor of 0.9 is 10% below it.
    /// </summary>
    public const float BUTTON_SCALE = 1.1f;

    public const float BUTTON_YELLOW_SCALE = 0.9f;

    public const float BUTTON_PLAY_OFFSET_X = 5.7f;

    public const string TWITTER_URL = "https://mobile.twitter.com/example_studio";

    public const string FACEBOOK_URL = "https://m.facebook.com/examplestudio";

    public const int TUTORIAL_SWITCH_OFF = 1000;

    public const float COLLISION_TIMEOUT = 0.1f;
}
