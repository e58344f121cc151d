/*
 * Draws an in-game market with immediate-mode GUI: a toggle button opens and closes it, and an
 * animation curve spins and scales it in while game time slows. Each OnGUI call rebuilds styles,
 * applies a centred scaling matrix and advances the animation. While the market is visible, it
 * lists power-ups on the left and the selected one's upgrades and buy button on the right,
 * spending coins through GameInfo.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class FM2_Test_GUI : MonoBehaviour
{

    #region Property and Variables


    [SerializeField]
    FM2_PowerUpBase[]           powerUps;               // PowerUps from the Manager

#pragma warning disable 0414
    [SerializeField]
    AnimationCurve              animCurve;
#pragma warning restore 0414

    // Rotation and Scale from the animation
    float                       guiAnimationW   = 0.0f;
    float                       guiScale        = 0.0001f;
    float                       guiRotation     = 360;

#pragma warning disable 0414
    // To track the start and end direction of the gui animation
    float                       timeWeight      = 0.0f;
#pragma warning restore 0414

    // Opened state of the gui
    bool                        gui             = false;

    // Market X in 1024
    float                       realMarketX     = 512;
    Vector2                     scrollPowerUpds = Vector2.zero;
    Vector2                     scrollUpgrades  = Vector2.zero;


    /// <summary>
    /// Null until a power-up is clicked, and DrawUpgrades leaves the right panel empty while it is
    /// null.
    /// </summary>
    FM2_PowerUpBase             selectedPowerUp;
    GUIStyle                    stylePowerUp;
    GUIStyle                    stylePowerUpSelected;
    GUIStyle                    styleUpgradeDown;
    GUIStyle                    styleUpgradeUp;
    GUIStyle                    styleUpgradeSelected;
    GUIStyle                    styleBuy;
    GUIStyle                    styleBuyCant;

    #endregion

    #region Routine or Loop methods


    void DrawBackground(Rect rect)
    {
        GUI.Box(rect, string.Empty);
    }

    /// <summary>
    /// Row n starts at rect.y + 10*n + height*(n-1), inset 10 on each side, with height 40 unless h
    /// asks for rect.height. Rows 1 and 2 at rect.y 0 land at y 10 and 60, so each item needs 50,
    /// the per-item height both scroll views reserve.
    /// </summary>
    bool DrawButton(Rect rect, int line, string text, GUIStyle style, bool h = false)
    {
        float space      = 10;
        float gap        = 10;
        float height     = (h ? rect.height : 40);

        float width      = rect.width  - (space * 2);
        float y          = rect.y + gap * line + (height * (line - 1));

        return GUI.Button(new Rect(rect.x + space, y, width, height), text, style);
    }

    void DrawPowerUps()
    {

        // Negative coordinates place this panel left of the centre origin set by SetGUI.
        DrawBackground(new Rect(-381, -260, 368, 502));

        scrollPowerUpds = GUI.BeginScrollView(new Rect(-380, -260, 366, 500), scrollPowerUpds, new Rect(0, 0, 350, 50 * powerUps.Length));

            for (int i = 0; i < powerUps.Length; i++)
            {
                if (DrawButton(new Rect(0, 0, 350, 30), i+1, powerUps[i].DisplayName, selectedPowerUp == powerUps[i] ? stylePowerUpSelected : stylePowerUp))
                {
                    selectedPowerUp = powerUps[i];
                    scrollUpgrades = Vector2.zero;
                }
            }

        GUI.EndScrollView();
    }

    void DrawUpgrades()
    {
        DrawBackground(new Rect(13, -260, 368, 502));

        if (selectedPowerUp == null)
            return;

        scrollUpgrades = GUI.BeginScrollView(new Rect(14, -260, 366, 450), scrollUpgrades, new Rect(0, 0, 350, 50 * selectedPowerUp.UpgradesCount));
        // Becomes true at the current upgrade and stays true, so earlier rows get the down style
        // and later rows the up style. Only rows before the current one react to clicks, calling
        // SetUpgrade with their index.
        bool upgraded    = false;

        for (int i = 0; i < selectedPowerUp.UpgradesCount; i++)
        {
            FM2_UpgradeBase up = selectedPowerUp.GetUpgrade<FM2_UpgradeBase>(i);
            GUIStyle bgStyle = null;

            if (up == selectedPowerUp.GetCurrentUpgrade<FM2_UpgradeBase>())
            {
                upgraded = true;
                bgStyle = styleUpgradeSelected;
            }
            else
            {
                bgStyle = upgraded ? styleUpgradeUp : styleUpgradeDown;
            }

            if (DrawButton(new Rect(0, 0, 350, 30), i+1, up.DisplayName, bgStyle) && !upgraded)
            {
                selectedPowerUp.SetUpgrade(i);
            }
        }

        GUI.EndScrollView();

        bool canUpgrade = selectedPowerUp.CanUpgrade;
        int cost = canUpgrade ? selectedPowerUp.GetNextUpgrade<FM2_UpgradeBase>().Cost : 0;
        string text = canUpgrade ? "Cost: " + cost : "FULL";

        // The click only buys when an upgrade remains and GameInfo reports enough coins; the
        // upgrade is applied before the coins are spent.
        if (DrawButton(new Rect(14, 182, 350, 30), 1, text, canUpgrade ? styleBuy : styleBuyCant, true) && canUpgrade && GameInfo.GetTotalCoin() >= cost)
        {
            selectedPowerUp.DoTheUpgrade();
            GameInfo.PurchaseForCoin(cost);
        }

        DrawButton(new Rect(14, 212, 350, 18), 1, "You have " + GameInfo.GetTotalCoin() + " coins", styleBuyCant, true);
    }

    /// <summary>
    /// Prepares the correct matrix for the GUI
    /// </summary>
    void SetGUI()
    {
        // Maps the 1024-wide layout onto the screen: at 2048 pixels wide the scale is 2 and the
        // origin sits at x 1024 and half the screen height, before guiScale shrinks it further.
        float scale = Screen.width / 1024f;

        GUI.matrix *= Matrix4x4.TRS(new Vector3(realMarketX * scale, Screen.height * 0.5f), Quaternion.Euler(0, 0, guiRotation), new Vector3(scale * guiScale, scale*guiScale, 1));

    }

    GUIStyle GenerateStyleButton(Color color, bool bold)
    {
        GUIStyle newStyle = new GUIStyle("TextField")
        {
            normal = { textColor = color },
            alignment = TextAnchor.MiddleCenter,
            fontStyle = bold ? FontStyle.Bold : FontStyle.Normal,
            hover = { textColor = Color.cyan },
            active = { textColor = Color.cyan }

        };

        return newStyle;
    }
    GUIStyle GenerateStyleInfo(Color color, bool bold)
    {
        GUIStyle newStyle = new GUIStyle("Box")
        {
            normal = { textColor = color },
            alignment = TextAnchor.MiddleCenter,
            fontStyle = bold ? FontStyle.Bold : FontStyle.Normal

        };

        return newStyle;
    }
    /// <summary>
    /// Runs on every OnGUI call, so the styles are rebuilt each event.
    /// </summary>
    void GenerateStyles()
    {
        stylePowerUp = GenerateStyleButton(Color.yellow, false);
        stylePowerUpSelected = GenerateStyleButton(Color.red, true);

        styleUpgradeDown = GenerateStyleButton(Color.yellow, false);
        styleUpgradeUp = GenerateStyleButton(Color.grey, false);
        styleUpgradeSelected = GenerateStyleButton(Color.red, true);

        styleBuy = GenerateStyleButton(Color.red, true);
        styleBuyCant = GenerateStyleInfo(Color.red, false);
    }

    /// <summary>
    /// Animate the open and closing of the GUI
    /// </summary>
    void AnimateGUI()
    {
        if (gui)
        {
            // timeWeight ramps toward +1 while open and toward -1 while closed, and serves as the
            // signed speed at which guiAnimationW moves.
            timeWeight = MathUtil.Min(1, timeWeight + (Time.fixedDeltaTime * 2));
        }
        else
        {
            timeWeight = MathUtil.Max(-1, timeWeight - (Time.fixedDeltaTime * 2));
        }

        // With a fixed step of 0.02 and timeWeight 1, guiAnimationW rises 0.04 per call, clamped
        // to 0..1. Its curve value drives rotation from -360 to 0 and scale from 0.0001 to 1.
        guiAnimationW     = MathUtil.Max(0, MathUtil.Min(1, guiAnimationW + (2 * Time.fixedDeltaTime * timeWeight)));
        guiRotation       = MathUtil.Lerp(-360, 0, animCurve.Evaluate(guiAnimationW));
        guiScale          = MathUtil.Lerp(0.0001f, 1, animCurve.Evaluate(guiAnimationW)); 

        if (guiAnimationW > 0.0f)
        {
            // Game time slows as the window opens and stops when it is fully open; fixedDeltaTime
            // is unaffected by timeScale, so the animation keeps moving.
            Time.timeScale = 1.0f - guiAnimationW;
        }
    }

    #endregion

    #region Editor, MonoBehaviour callback, Debug and QA


    void OnGUI()
    {
        // Drawn before SetGUI changes the matrix; with row 0 and height 40 the y formula gives 40
        // - 40 = 0, so the button sits at (0, 0) and is 130 wide.
        if (DrawButton(new Rect(-10, 40, 150, 60), 0, "Show Market", styleBuy))
        {
            gui = !gui;

            // Toggling from a fully closed or fully open state restarts the ramp from zero; a
            // toggle mid-animation keeps timeWeight, so the motion reverses gradually.
            if (guiScale <= 0.0001f || guiScale >= 1)
            {
                timeWeight = 0.0f;
            }
        }

        SetGUI();
        GenerateStyles();
        AnimateGUI();

        // Matches the closed scale value, so nothing is drawn until the opening animation begins.
        if (guiScale > 0.0001f)
        {

            DrawBackground(new Rect(-412, -284, 824, 568));
            DrawPowerUps();
            DrawUpgrades();

        }
    }

    #endregion

}
