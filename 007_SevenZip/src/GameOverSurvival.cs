/*
 * Button on the game-over screen that switches to endless mode. It follows the same listener
 * registration, slide-in and press or release frames as the other buttons, but it also toggles
 * each sprite's renderer and resets to the unpressed look on every Show. Click hides the game-over
 * menu and the pause menu, then opens level 0 of the survival pack.
 */
using Loader;
using UnityEngine;

public class GameOverSurvival : BoxButton
{
    private const string FIRST_SPRITE_NAME = "endless_button";

    private const string SECOND_SPRITE_NAME = "endless_button_pushed";

    private exSprite sprite;

    private exSprite[] sprites;

    private ButtonAnimation anim;

    private Interpolator inter;

    private Vector3 normalPos;

    public static GameOverSurvival Instance
    {
        get;
        private set;
    }

    private void Awake()
    {
        Instance = this;
        sprite = GetComponent<exSprite>();
        sprites = GetComponentsInChildren<exSprite>();
        anim = GetComponentInChildren<ButtonAnimation>();
        inter = GetComponent<Interpolator>();
        normalPos = transform.localPosition;
        // Starts hidden; Hide tolerates a missing BoxButtonListener.
        Hide();
    }

    /// <summary>
    /// Shows the endless mode button.
    /// </summary>
    public void Show()
    {
        BoxButtonListener.GetInstance().AddButton(this);

        foreach (var sprite in sprites)
        {
            sprite.enabled = true;
            // Sprites and renderers are toggled together here and in Hide.
            sprite.renderer.enabled = true;
        }

        anim.Animate = true;

        // Clears any pushed frame or 1.1 scale left from an earlier press before the button
        // reappears.
        Out();

        // Starts 8 units right of the rest position and slides back to it.
        inter.SetTo(normalPos);
        transform.localPosition = normalPos + new Vector3(8f, 0f, 0f);
        inter.SetFrom(transform.localPosition);
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();
    }

    /// <summary>
    /// Hides the endless mode button.
    /// </summary>
    public void Hide()
    {
        var boxButtonListener = BoxButtonListener.GetInstance();
        if (boxButtonListener != null)
        {
            boxButtonListener.RemoveButton(this);
        }

        foreach (var sprite in sprites)
        {
            sprite.enabled = false;
            sprite.renderer.enabled = false;
        }

        anim.Animate = false;
    }

    /// <summary>
    /// Press event.
    /// </summary>
    public override void Down()
    {
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME));
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        transform.localScale = Vector3.one * 1.1f;
    }

    /// <summary>
    /// Click event.
    /// </summary>
    public override void Click()
    {
        Out();

        GameOverMenu.Hide();

        // Both menus are closed before the survival level is opened.
        InGamePauseMenu.GetInstance().HideMenu();

        LevelLoader.Instance.OpenLevel(Constants.LevelPack.SURVIVAL, 0);
    }

    /// <summary>
    /// Release event.
    /// </summary>
    public override void Out()
    {
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);

        transform.localScale = Vector3.one;
    }

    public AnimationCurve Curve
    {
        get
        {
            return inter.Curve;
        }

        set
        {
            inter.Curve = value;
        }
    }
}
