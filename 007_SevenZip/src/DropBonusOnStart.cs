/*
 * Gives the player a shield or magnet at level start when NeedDropShield or NeedDropMagnet has
 * stored a "true" flag in player prefs. The component registers with MainThread for level events.
 * LevelStart starts a coroutine that polls every 0.25 s until the game's player is a Player. The
 * coroutine then creates each flagged pickup at the player, calls the matching bonus singleton's
 * OnCollected, and clears the flag. When that bonus is already activated, the flag stays set and a
 * warning is logged, so the drop is tried again on a later level start. The other level events do
 * nothing.
 */
using UnityEngine;
using System.Collections;

public class DropBonusOnStart : MonoBehaviour, IMainThread {

    public const string PREFS_DROP_ON_START_SHIELD = "ndDrpOnStartShield"; // Need Drop On Start
    public const string PREFS_DROP_ON_START_MAGNET = "ndDrpOnStartMagnet"; // Need Drop On Start

    public static void NeedDropMagnet()
    {
        PlayerPrefsWrapper.SetString(PREFS_DROP_ON_START_MAGNET, "true");
    }

    private static bool IsNeedDropMagnet()
    {
        // Any stored value other than exactly "true", including a missing key, reads as no drop;
        // the same holds for the shield flag.
        return (PlayerPrefsWrapper.GetString(PREFS_DROP_ON_START_MAGNET, "false") == "true");
    }

    public static void NeedDropShield()
    {
        PlayerPrefsWrapper.SetString(PREFS_DROP_ON_START_SHIELD, "true");
    }

    private static bool IsNeedDropShield()
    {
        return (PlayerPrefsWrapper.GetString(PREFS_DROP_ON_START_SHIELD, "false") == "true");
    }


    void Awake()
    {
        // Registration is skipped when no MainThread exists yet, and LevelStart then never reaches
        // this component.
        if (MainThread.GetInstance() != null)
        {
            MainThread.GetInstance().AddListener(this);
        }
    }

    void OnDestroy()
    {
        if (MainThread.GetInstance() != null)
        {
            MainThread.GetInstance().RemoveListener(this);
        }
    }

    #region Mainthread

    public void LevelStart()
    {
        StartCoroutine(WaitForPlayerStart());
    }

    IEnumerator WaitForPlayerStart()
    {
        while (!(GameInfo.GetInstance().Player is Player))
        {
            yield return new WaitForSeconds(0.25f);
        }

        if (IsNeedDropShield() && BonusShield.Instance.State != Bonus.States.Activated)
        {
            PlayObjectStorage.GetInstance().CreatePlayObjectByName("_obstacles/bonusShield", GameInfo.GetInstance().Player.PlayTransform.position, Quaternion.identity, null, true);
            BonusShield.Instance.OnCollected();
            PlayerPrefsWrapper.SetString(PREFS_DROP_ON_START_SHIELD, "false");
        }
        else if (IsNeedDropShield())
        {
            Debug.LogWarning("jdoe: Bonus shield NOT CREATED on start. bonus state = " + BonusShield.Instance.State);
        }
        if (IsNeedDropMagnet() && BonusMagnet.Instance.State != Bonus.States.Activated)
        {
            PlayObjectStorage.GetInstance().CreatePlayObjectByName("_obstacles/bonusMagnet", GameInfo.GetInstance().Player.PlayTransform.position, Quaternion.identity, null, true);
            BonusMagnet.Instance.OnCollected();
            PlayerPrefsWrapper.SetString(PREFS_DROP_ON_START_MAGNET, "false");
        }
        else if (IsNeedDropMagnet())
        {
            Debug.LogWarning("jdoe: Bonus magnet NOT CREATED on start. bonus state = " + BonusMagnet.Instance.State);
        }
    }

    public void LevelEnd()
    {
        
    }

    public void PlayerDeath()
    {
        
    }

    public void PlayerFinish()
    {
        
    }

    public void PlayerDeathStart()
    {
        
    }
    
    #endregion
}
