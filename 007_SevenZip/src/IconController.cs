/*
 * Drives one icon sprite and a row of child star sprites. Awake caches the exSprite on this object
 * and one exSprite per child, found by the names Star1, Star2 and so on. SetIcon swaps the icon by
 * atlas sprite name, and the star methods reset, show or hide the cached stars. Initialization
 * errors are logged rather than thrown, which can leave the star array partly filled.
 */
using System;
using UnityEngine;

public class IconController : MonoBehaviour {
    private const string MEGASTAR_NAME = "megastar_for_icons";
    private const string NORMSTAR_NAME = "star_for_icons";

	private const string RUNNERS_NAME = "runner_icon";
	private const string BARRIERS_NAME = "barrier_icon";
	private const string SHEEPS_NAME = "sheep_icons";
	private const string ROPERS_NAME = "sheeppullers_icon";
	private const string POWERLIFTERS_NAME = "powerlifter_icon";
	private const string BULLMANS_NAME = "cow_thrower_icon";
	private const string COMBO_NAME = "combo_icon";
	private const string CLOAK_NAME = "cloak_icon";
	private const string COIN_NAME = "coin_icon";
	private const string DEATH_NAME = "death_icon";
	private const string HERMESFIGHT_NAME = "hermes_fight_icon";
	private const string HERMESRUN_NAME = "hermes_icon";
	private const string NOCOIN_NAME = "no_coin_icon";
	private const string OFFGROUND_NAME = "off_ground_icon";
	private const string SHEEPCOMBO_NAME = "sheep_combo_icon";
	private const string SHEEPRIDER_NAME = "sheeprider_icon";
    private const string HADES_NAME = "hades";
    private const string RECORD_NAME = "record";
    private const string PIT_NAME = "pit";
    private const string TIME_NAME = "time";
    private const string HAPPY_SHEEP_NAME = "happy_sheep";
    private const string ICARUS_NAME = "icarus";
    private const string QUICK_START_NAME = "qwick_start";

    protected exSprite m_icon;
    /// <summary>
    /// GetCurrentIcon reports this value until SetIcon is first called.
    /// </summary>
    protected IconType curIcon = IconType.PowerLifters;
    protected exSprite[] m_stars;

	private void Awake () {
		try
		{
            m_icon = transform.GetComponent<exSprite>();
            // Every child is treated as a star. With three children, Star1, Star2 and Star3 must
            // exist; a missing name makes GetComponent run on null and throw into the catch below.
            int starCount = transform.GetChildCount();
            m_stars = new exSprite[starCount];
			for ( int i = 0; i < starCount; i++ )
			{
				string str = "Star" + (i + 1);
                m_stars[i] = transform.Find(str).GetComponent<exSprite>();
			}

		}
		catch(Exception ex)
		{
			Debug.LogError("Icon controller didn't initialize. Exception text " + ex.ToString());
		}
	}

	public void SetIcon(IconType icon)
	{
		// An enum value with no case leaves iconName empty, so the sprite stays unchanged while
		// curIcon still records the new value.
		string iconName = string.Empty;
		curIcon = icon;
		switch(icon)
		{
		case IconType.Runners:
			iconName = RUNNERS_NAME;
			break;
		case IconType.Barriers:
			iconName = BARRIERS_NAME;
			break;
		case IconType.Sheeps:
			iconName = SHEEPS_NAME;
			break;
		case IconType.Ropers:
			iconName = ROPERS_NAME;
			break;
        case IconType.PowerLifters:
			iconName = POWERLIFTERS_NAME;
			break;
        case IconType.BullMans:
			iconName = BULLMANS_NAME;
			break;
		case IconType.Combo:
			iconName = COMBO_NAME;
			break;
		case IconType.Cloak:
			iconName = CLOAK_NAME;
			break;
		case IconType.Coin:
			iconName = COIN_NAME;
			break;
		case IconType.Death:
			iconName = DEATH_NAME;
			break;
		case IconType.HermesFight:
			iconName = HERMESFIGHT_NAME;
			break;
		case IconType.HermesRun:
			iconName = HERMESRUN_NAME;
			break;
		case IconType.NoCoin:
			iconName = NOCOIN_NAME;
			break;
		case IconType.OffGround:
			iconName = OFFGROUND_NAME;
			break;
		case IconType.SheepCombo:
			iconName = SHEEPCOMBO_NAME;
			break;
		case IconType.SheepRider:
			iconName = SHEEPRIDER_NAME;
			break;
        case IconType.Hades:
            iconName = HADES_NAME;
            break;
        case IconType.Pit:
            iconName = PIT_NAME;
            break;
        case IconType.Record:
            iconName = RECORD_NAME;
            break;
        case IconType.Time:
            iconName = TIME_NAME;
            break;
        case IconType.QuickStart:
            iconName = QUICK_START_NAME;
            break;
        case IconType.HappySheep:
            iconName = HAPPY_SHEEP_NAME;
            break;
        case IconType.Icarus:
            iconName = ICARUS_NAME;
            break;
		}

		if (iconName != string.Empty)
		{
            // The name is looked up in the icon's current atlas, so the sprite must be in that
            // same atlas.
            m_icon.SetSprite(m_icon.atlas, m_icon.atlas.GetIndexByName(iconName));
		}
	 }

    public IconType GetCurrentIcon()
    {
        return curIcon;
    }

	/// <summary>
	/// A negative value is rejected with a warning. Any other value calls SetStarsCount(0), which
	/// hides every star.
	/// </summary>
	public void SetStarsByDifficult(int dif)
	{
		if (dif < 0)
		{
			Debug.LogWarning("Index out of range");
			return;
		}
        SetStarsCount(0);
	}


    private void SetStarsCount(int count)
    {
        // count may equal the number of stars, which shows them all. For example, 2 of 3 activates
        // Star1 and Star2 and deactivates Star3.
        if (count < 0 || count > m_stars.Length)
        {
            Debug.LogWarning("Index out of range");
            return;
        }

        // Each star is first reset to the normal sprite with zero offset and 0.009 scale, which
        // undoes the mega-star styling set by ShowBigStar.
        for (int i = 0; i < m_stars.Length; ++i)
        {
            m_stars[i].offset = Vector2.zero;
            m_stars[i].scale = new Vector2(0.009f, 0.009f);
            m_stars[i].SetSprite(m_stars[i].atlas, m_stars[i].atlas.GetIndexByName(NORMSTAR_NAME));

            if (i < count)
            {
                m_stars[i].gameObject.active = true;
            }
            else
            {
                m_stars[i].gameObject.active = false;
            }
        }
    }

	private void ShowBigStar(int num)
	{
		if (num < 0 || num > m_stars.Length)
		{
			Debug.LogWarning("Index out of range");
			return;
		}
        
        // Change position and earlier star
        for ( int i = 0;i  < m_stars.Length; ++i)
        {
            m_stars[i].enabled = false;
        }
        // Every star renderer has just been disabled, so only this star is drawn. It is raised by
        // 0.085 and switched to the mega-star sprite.
        m_stars[num].offset = new Vector2(0f,0.085f);
        m_stars[num].scale = new Vector2(0.009f,0.009f);
        m_stars[num].SetSprite(m_stars[num].atlas,m_stars[num].atlas.GetIndexByName(MEGASTAR_NAME));
        m_stars[num].enabled = true;


	}

    /// <summary>
    /// This and DisableIcon switch only the icon's renderer component; the GameObject and the stars
    /// stay active.
    /// </summary>
    public void EnableIcon()
    {
        m_icon.enabled = true;
    }

    public void DisableIcon()
    {
        m_icon.enabled = false;
    }

    /// <summary>
    /// Reads and writes the icon sprite's scale directly; the stars are not affected.
    /// </summary>
    public Vector2 Scale
    {
        get
        {
            return  m_icon.scale;
        }
        set
        {
            m_icon.scale = value;
        }
    }

}
