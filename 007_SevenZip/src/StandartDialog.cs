/*
 * Draws a modal message box with an OK button using immediate-mode GUI. Show stores the text,
 * disables box buttons and turns on the menu toner if one exists; OK undoes all three. The
 * instance set in Awake is exposed statically.
 */
using UnityEngine;

public class StandartDialog : MonoBehaviour
{
    private string text;
    private Texture2D texture;

    public static StandartDialog Instance { get; private set; }

    public bool Showed { get; private set; }

    public void Show(string message)
    {
        text = message;

        BoxButtonListener.GetInstance().enabled = false;
        Showed = true;
        if (MainMenuToner.Instane != null)
            MainMenuToner.Instane.Enabled = true;
    }

    private void Hide()
    {
        BoxButtonListener.GetInstance().enabled = true;
        Showed = false;
        if (MainMenuToner.Instane != null)
            MainMenuToner.Instane.Enabled = false;
    }

    private void OnGUI()
    {
        if (!Showed)
            return;

        // Each quarter of the screen is a unit. For 800×600, the box is at (300, 225) with size
        // 200×150, and the button is at (350, 300) with size 100×45.
        float height = Screen.height * 0.25f;
        float width = Screen.width * 0.25f;
        GUI.Box(new Rect(width * 1.5f, height * 1.5f, width, height), text);
        if (GUI.Button(new Rect(width * 1.75f, height * 2.0f, width * 0.5f, height * 0.3f), "OK"))
        {
            Hide();
        }
    }

    private void OnDestroy()
    {
        Destroy(texture);
    }

    private void Awake()
    {
        Instance = this;

        Showed = false;

        texture = new Texture2D(1, 1, TextureFormat.Alpha8, false);
        texture.SetPixel(0, 0, Color.black);
        texture.Apply();
    }
}
