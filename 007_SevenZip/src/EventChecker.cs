/*
 * Warns the player once after the event period ends, keeping a "shown" flag in player prefs. Start
 * keeps the first instance as a persistent singleton; if the warning was already shown, it clears
 * the flag while an event runs, else stops updating. Update checks once per second.
 */
using UnityEngine;

public class EventChecker : MonoBehaviour
{
    private const string PREFS_NAME = "EventChecker";

    private static EventChecker instance;
    private readonly float CHECK_TIME = 1;

    private float time;

    public bool Showed
    {
        get
        {
            return PlayerPrefsWrapper.GetInt(PREFS_NAME, 0)==1;
        }
        set
        {
            PlayerPrefsWrapper.SetInt(PREFS_NAME, value ? 1 : 0);
        }
    }

    public static EventChecker Instance
    {
        get
        {
            return instance;
        }
    }

    void Start()
    {
        if (instance != null)
        {
            // A later duplicate removes its object and itself.
            Destroy(this.gameObject);
            Destroy(this);
            return;
        }

        instance = this;

        DontDestroyOnLoad(this);

        if (Showed)
        {
            if (EventTimer.IsEvent)
            {
                Showed = false;
            }
            else
            {
                this.enabled = false;
            }
        }
    }

    void Update()
    {

        // Under any time scale other than 1, including a pause at 0, the fixed step keeps the
        // timer advancing.
        time += Time.timeScale == 1f ? Time.deltaTime : Time.fixedDeltaTime;

        if (time < CHECK_TIME)
            return;

        time = 0;

        if (!EventTimer.IsEvent && !Showed)
        {
            PopupManager.ShowPaper("The Christmas event time has run out.\nBut you can play the event till the end of the run.", new string[1] { "OK" }, (int popupID, Popup.ClickType clickType, string info) =>
                {
                    if (clickType == Popup.ClickType.ESCAPE || clickType == Popup.ClickType.ON_BUTTON)
                    {
                        Instance.Showed = true;
                    }
                });
            // Disabled at once so the popup opens just once per run; the flag is saved only when
            // the player dismisses it.
            Instance.enabled = false;
        }
    }
}
