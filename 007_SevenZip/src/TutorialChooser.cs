/*
 * Picks which tutorial to show next and stores progress through PlayerPrefsWrapper. The last pick
 * is stored by name under "LastTutor". For each tutorial, a key with its name holds the enabled
 * flag (default 1), and the name plus "Sh" marks it as shown. CurType advances from the stored
 * type, records its pick, and sends a single tutorial_end event once nothing is left.
 */
using System;
using System.Collections.Generic;

public class TutorialChooser
{
    private const string NAME_0 = "T_Jump";
    private const string NAME_1 = "T_JumpOn";
    private const string NAME_2 = "T_Market";
    private const string NAME_3 = "T_Battle";

    private static Dictionary<string, int> ls;

    private static GameTutorialType LastTutorial
    {
        get
        {
            // A missing or unknown stored name reads as Hide.
            return TypeByName(PlayerPrefsWrapper.GetString("LastTutor", string.Empty));
        }
        set
        {
            PlayerPrefsWrapper.SetString("LastTutor", NameByType(value));
        }
    }

    public static Boolean WasLoading { get; set; }

    /// <summary>
    /// Starts at the enum value after the stored one, wrapping 4 or more to 0; if the stored value
    /// casts to 1, the scan begins at 2. It takes the first value up to 4 that is enabled, not yet
    /// shown, or anything when load is true. If none passes, Hide is kept.
    /// </summary>
    public static GameTutorialType CurType(bool load = false)
    {
        GameTutorialType result = GameTutorialType.Hide;
        int index = (int)LastTutorial;
        ++index;
        if (index >= 4)
        {
            index = 0;
        }

        for (; index < 5; ++index)
        {
            GameTutorialType tut = (GameTutorialType)index;
            // A type is skipped only when it is both disabled and already shown and load is false.
            if (Enabled(tut) || load || !IsShowed(tut))
            {
                result = tut;
                break;
            }
        }

        LastTutorial = result;
        // Hide maps to an empty name, so marking it shown writes nothing, and LastTutor is stored
        // as empty.
        SetShowed(result);

        if (result == GameTutorialType.Hide && PlayerPrefsWrapper.GetInt("WasAdxEventTut", 0) == 0)
        {
            PlayerPrefsWrapper.SetInt("WasAdxEventTut", 1);
            AdXTracking.Send("tutorial_end", string.Empty, string.Empty);
        }

        return result;
    }

    public static Boolean Enabled(GameTutorialType type)
    {
        return Enabled(NameByType(type));
    }

    public static Boolean Enabled(String name)
    {
        return PlayerPrefsWrapper.GetInt(name, 1) != 0;
    }

    public static void DisableTexture(GameTutorialType type)
    {
        DisableTexture(NameByType(type));
    }

    public static void DisableTexture(String name)
    {
        // Empty names, which Hide maps to, are ignored so that no key is written without a
        // tutorial name.
        if (name != String.Empty)
        {
            PlayerPrefsWrapper.SetInt(name, 0);
        }
    }

    static Boolean IsShowed(GameTutorialType type)
    {
        return IsShowed(NameByType(type));
    }

    static Boolean IsShowed(String name)
    {
        if (name != String.Empty)
        {
            return PlayerPrefsWrapper.GetInt(name + "Sh", 0) == 1;
        }
        return false;
    }

    static void SetShowed(GameTutorialType type)
    {
        SetShowed(NameByType(type));
    }

    static void SetShowed(String name)
    {
        if (name != String.Empty)
        {
            PlayerPrefsWrapper.SetInt(name + "Sh", 1);
        }
    }

    private static String NameByType(GameTutorialType type)
    {
        switch (type)
        {
            case GameTutorialType.Jump:
                return NAME_0;
            case GameTutorialType.JumpOn:
                return NAME_1;
            case GameTutorialType.Market:
                return NAME_2;
            case GameTutorialType.Battle:
                return NAME_3;
        }
        return String.Empty;
    }

    private static GameTutorialType TypeByName(String name)
    {
        switch (name)
        {
            case NAME_0:
                return GameTutorialType.Jump;
            case NAME_1:
                return GameTutorialType.JumpOn;
            case NAME_2:
                return GameTutorialType.Market;
            case NAME_3:
                return GameTutorialType.Battle;
        }
        return GameTutorialType.Hide;
    }
}
