/*
 * A side button with no press feedback. Its click goes to the result screen manager or to the
 * pause menu, depending on the serialized type, and the same type decides in Awake which static
 * property holds it.
 */
using UnityEngine;

public class RSSideButton : BoxButton
{
    //side button instance
    public static RSSideButton Instance { get; private set; }
    //pause instance
    public static RSSideButton PauseInstance { get; private set; }

    //howItWorks info
    [SerializeField] private RSMissionsType type;

    //pressed
    public override void Down()
    {
    }

    //clicked
    public override void Click()
    {
        // Any other type value ignores the click.
        switch (type)
        {
            case RSMissionsType.ResultScreen:
                RSManager.SideButtonClick();
                break;
            case RSMissionsType.Pause:
                InGamePauseMenu.GetInstance().SideButtonClick();
                break;
        }
    }

    //release
    public override void Out()
    {
    }

    //awake
    void Awake()
    {
        // Mirrors Click: the same type chooses between Instance and PauseInstance, and any other
        // value sets neither.
        switch (type)
        {
            case RSMissionsType.ResultScreen:
                Instance = this;
                break;
            case RSMissionsType.Pause:
                PauseInstance = this;
                break;
        }
    }
}
