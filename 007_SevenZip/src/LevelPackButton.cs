/*
 * Base class for level-pack buttons on the picker. It holds the atlas sprite names, sound paths
 * and layout fields shared by pack buttons, and exposes virtual hooks (SetLevelPack, Show, Hide,
 * AnimateOpened, SetActive, SetScale) whose bodies here do nothing and which subclasses override.
 * It also offers two lookups: a pack id to its atlas sprite name, and 1..11 to a Roman numeral.
 * Subclasses read and write the protected state: levelPack, unlocked, defaultScale and sprite.
 */
using System;
using UnityEngine;

/// <summary>
/// Базовый класс для кнопки выбора набора уровней на экране выбора.
/// </summary>
public class LevelPackButton : BoxButton
{
    /// <summary>
    /// Folder path passed to the sound manager for the pack-opened clip.
    /// </summary>
    protected const string SOUND_LEVELPACK_OPEN = "Map/LevelPackOpened";

    protected const float INCREASE_SCALE = 1.1f;
    protected const float BUTTONS_IN_SCREEN = 6;

    protected const string SURVIVAL_NAME = "survival_lvl_pack";
    protected const string RUNNER_NAME = "runner_lvl_pack";
    protected const string BARRIER_NAME = "barrier_lvl_pack";
    protected const string SHEEP_NAME = "sheep_lvl_pack";
    protected const string POWERLIFTER_NAME = "powerlifter_lvl_pack";
    protected const string ROPERS_NAME = "sheeppullers_lvl_pack";
    protected const string BULLMAN_NAME = "cowthrower_lvl_pack_new";
    protected const string HERMES_NAME = "germes_lvl_pack";
    /// <summary>
    /// The paired constants name the active and locked variants of the same atlas elements.
    /// </summary>
    protected const string ACTIVED_BORDER = "lvl_pack_bunner_active";
    protected const string LOCKED_BORDER = "lvl_pack_bunner-normal";
    protected const string ACTIVED_LEG = "lvl_pack_bunner_active_leg";
    protected const string LOCKED_LEG = "lvl_pack_bunner_leg";
    protected const string ACTIVED_SURV_PLANK = "infinity_sign_active";
    protected const string LOCKED_SURV_PLANK = "infinity_sign";
    protected const string ACTIVE_EYES = "red_eyes_active-1";
    protected const string PASSIVE_EYES = "red_eyes_passive";
    protected const string ACTIVE_CORNER = "lvl_pack_bunner_conner";
    protected const string PASSIVE_CORNER = "corner";

    protected const float ANIMATION_TIME = 0.3f;
    
    /// <summary>
    /// Folder of wrong-click clips; SurvivalButton plays a random one when it is clicked while
    /// locked.
    /// </summary>
    protected const string WRONG_SOUND = "Market/WrongClick";
        
    [SerializeField]
    protected Transform border, shadow;
    [SerializeField]
    protected exSprite plate;

    [SerializeField]
    protected exSpriteFont progressText;
    [SerializeField]
    protected exSpriteFont numberText;
    [SerializeField]
    protected exSprite numberPlank;
    [SerializeField]
    protected exSprite locked;

    protected GameObject clone;
    protected Transform leg1, leg2, dustFront, dustBack;

    protected exSprite sprite;
    protected float quakePower = 0.5f;

    /// <summary>
    /// Scale last applied by a subclass's SetScale, returned by Scale.
    /// </summary>
    protected float defaultScale;
    protected float animationTime;

    protected Constants.LevelPack levelPack = Constants.LevelPack.RUNNER;

    /// <summary>
    /// Unlock flag reported by Opened; subclasses set it.
    /// </summary>
    protected bool unlocked;
    protected bool animateOpened;

    protected bool needCamNormolize = false;

    protected Vector3 normalPos;
    protected Vector3 startPos;

    public virtual float Heigth
    {
        // Size comes from the border sprite times its scale; SurvivalButton overrides both getters
        // to measure bigHole instead.
        get { return border.GetComponent <exSprite>().height* border.GetComponent<exSprite>().scale.y; }
    }

    public virtual float Width
    {
        get { return border.GetComponent<exSprite>().width * border.GetComponent<exSprite>().scale.x; }
    }

    public float Scale
    {
        get { return defaultScale; }
    }
    //Доступен ли пако
    public bool Opened
    {
        get { return unlocked; }
    }
    //ID набора
    public Constants.LevelPack LevelPack
    {
        get { return levelPack; }
    }

    //Устанавливает ID набора
    public virtual void SetLevelPack(Constants.LevelPack id)
    {
    }

    //Показать кнопку
    public virtual void Show()
    {
    }

    //убрать кнопку
    public virtual void Hide()
    {
    }

    public override void Down()
    {
    }

    public override void Click()
    {
    }

    public override void Out()
    {
    }

    public virtual void AnimateOpened()
    {
    }

    public virtual void SetActive(bool actived = true)
    {
    }

    /// <summary>
    /// Only 1 through 11 map to numerals; any other value, including 0 or negatives, gives an empty
    /// string.
    /// </summary>
    public static string RomeByInt(int number)
    {
        switch (number)
        {
            case 1:
                return "I";
            case 2:
                return "II";
            case 3:
                return "III";
            case 4:
                return "IV";
            case 5:
                return "V";
            case 6:
                return "VI";
            case 7:
                return "VII";
            case 8:
                return "VIII";
            case 9:
                return "IX";
            case 10:
                return "X";
            case 11:
                return "XI";
            default:
                return String.Empty;
        }
    }

    /// <summary>
    /// Returns the atlas sprite name for a pack; an id with no case gives an empty string.
    /// </summary>
    protected string LevelPackName(Constants.LevelPack id)
    {
        switch (id)
        {
            case Constants.LevelPack.SURVIVAL:
				return SURVIVAL_NAME;
            case Constants.LevelPack.RUNNER:
                return RUNNER_NAME;
            case Constants.LevelPack.BARRIER:
                return BARRIER_NAME;
            case Constants.LevelPack.SHEEP:
                return SHEEP_NAME;
            case Constants.LevelPack.POWERLIFTER:
                return POWERLIFTER_NAME;
            case Constants.LevelPack.ROPERS:
                return ROPERS_NAME;
            case Constants.LevelPack.BULLMAN:
                return BULLMAN_NAME;
            case Constants.LevelPack.HERMES:
                return HERMES_NAME;
            default:
                return String.Empty;
        }
    }

    protected virtual void SetScale(float scale)
    {
    }

    void Update()
    {
    }

    void Awake()
    {
    }
}
