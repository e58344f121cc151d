/*
 * Keeps each editor-assigned power-up's upgrade level in sync with outside storage in two formats.
 * For a server it uses an array of Powerup records keyed by array position. For iCloud it uses a
 * separator-delimited string that also carries the free-click count of MarketGUI_Cell_Gold. A
 * static Instance is set in Awake or found lazily in the scene.
 */
using UnityEngine;
using EvreRio.Net.Protocol;

public class FM2_iCloudUpgrades : MonoBehaviour
{
    #region Const
    const int currentVersion    = 2;
    const char version          = '1';
    const char separator        = '|';
    #endregion

    #region Variable and Property
    // Singleton
    private static FM2_iCloudUpgrades instance = null;

    public static FM2_iCloudUpgrades Instance
    {
        get
        {
            if (instance == null)
            {
                // Falls back to a scene search when accessed before Awake has run; it stays null
                // if no such object exists.
                instance = FindObjectOfType(typeof(FM2_iCloudUpgrades)) as FM2_iCloudUpgrades;
            }

            return instance;
        }
    }

    [SerializeField]
    FM2_PowerUpBase[]           upgrades;
    #endregion

    #region Routine

    public Powerup[] PrepareForServer()
    {
        Powerup[] powerups = new Powerup[upgrades.Length];

        string log = string.Empty;

        for (int i = 0; i < upgrades.Length; i++)
        {
            powerups[i] = new Powerup();
            // The id is the array position, which ApplyFromServer uses to find the power-up again.
            powerups[i].id = i;
            powerups[i].progress = upgrades[i].CurrentUpgradeIndex;
            powerups[i].version = currentVersion;

            log += string.Format("[{0} : {1} : {2}] ", powerups[i].id, powerups[i].progress, powerups[i].version);
        }

        return powerups;
    }



    public void ApplyFromServer(Powerup[] powerups)
    {
        string log = string.Empty;

        for (int i = 0; i < powerups.Length; i++)
        {
            log += string.Format("[{0} : {1} : {2}] ", powerups[i].id, powerups[i].progress, powerups[i].version);
        }

        for (int i = 0; i < powerups.Length; i++)
        {
            // Records that are null, or whose id is past the end of the array, are skipped.
            if (powerups[i] != null && powerups[i].id < upgrades.Length)
            {
                upgrades[powerups[i].id].SetUpgrade(powerups[i].progress);
            }
        }

    }

    public int CountPowerups(Powerup[] powerups)
    {
        int count = 0;

        for (int i = 0; i < powerups.Length; i++)
        {
            // Adds the progress of the record at position id rather than of record i, so the sum
            // equals the total progress only when each id matches its position.
            if (powerups[i] != null && powerups[i].id < upgrades.Length && powerups.Length > powerups[i].id)
            {
                count += powerups[powerups[i].id].progress;
            }
        }

        return count;
    }

    #endregion

    #region iCloud Save
    public string SaveTo_iCloud()
    {

        // Writes the version, then the free clicks, then each upgrade index, with every field
        // ending in the separator: 3 free clicks and upgrades 0 and 2 give "1|3|0|2|".
        string upgradeList = version.ToString() + separator + MarketGUI_Cell_Gold.FreeClicks + separator;


        for (int i = 0; i < upgrades.Length; i++)
        {
            upgradeList += upgrades[i].CurrentUpgradeIndex.ToString() + separator;
        }

        Debug.Log("[SaveTo_iCloud] = " + upgradeList);

        return upgradeList;
    }

    public void LoadFrom_iCloud(string icloud)
    {
        Debug.Log("[LoadFrom_iCloud] = " + icloud);

        char v = icloud[0];

        // A string with any other version character is ignored, and nothing changes.
        if (v == version)
        {
            int start = 2; //Skip the first 2, which is the version and separator

            // Gold Rush Free Clicks
            string num = string.Empty;

            while (icloud[start] != separator)
            {
                num += icloud[start];
                start++;
            }

            int freeClicks = 0;
            if (int.TryParse(num, out freeClicks))
            {
                MarketGUI_Cell_Gold.FreeClicks = freeClicks;
            }

            // Upgrades
            int i = 0;

            start++;

            // Expects one separator-terminated field per upgrade, as SaveTo_iCloud writes them; a
            // field that fails to parse leaves that power-up unchanged but still advances i.
            while (i < upgrades.Length)
            {
                string n = string.Empty;

                while (icloud[start] != separator)
                {
                    n += icloud[start];
                    start++;
                }

                start++;

                int index = 0;
                if (int.TryParse(n, out index))
                {
                    upgrades[i].SetUpgrade(index);
                }

                i++;
            }
        }

    }
    #endregion

    #region Editor, MonoBehaviour callback, Debug and QA

    void Awake()
    {
        instance = this;
    }

    #endregion
}
