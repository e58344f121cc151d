/*
 * Next-level button on the game-over screen. Show registers it with BoxButtonListener and slides
 * it in from the right, Down and Out swap between pushed and normal frames, and Click hides the
 * whole menu before advancing. When LevelLoader.NextLevel returns true the level controller
 * restarts into the new level; otherwise the loading scene is loaded with the main menu as its
 * target.
 */
using Loader;
using UnityEngine;

public class GameOverNextButton : BoxButton
{
    private const string FIRST_SPRITE_NAME = "gameover_next_lvl";

    private const string SECOND_SPRITE_NAME = "gameover_next_lvl_pushed";

    /// <summary>
    /// Set in Awake; the last button to wake is the one GetInstance returns.
    /// </summary>
    private static GameOverNextButton instance;

    private exSprite sprite;

    private exSprite[] sprites;

    private ButtonAnimation anim;

    private Interpolator inter;

    private Vector3 normalPos;

    /// <summary>
    /// Gets the GameOverNextButton instance.
    /// </summary>
    /// <returns>The GameOverNextButton instance.</returns>
    public static GameOverNextButton GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        instance = this;
        sprite = GetComponent<exSprite>();
        sprites = GetComponentsInChildren<exSprite>();
        anim = GetComponentInChildren<ButtonAnimation>();
        inter = GetComponent<Interpolator>();
        normalPos = transform.localPosition;
        // Starts hidden; Hide checks the listener for null because it may not exist yet at this
        // point.
        Hide();
    }

    /// <summary>
    /// Shows the next button.
    /// </summary>
    public void Show()
    {
        BoxButtonListener.GetInstance().AddButton(this);

        foreach (var sprite in sprites)
        {
            sprite.enabled = true;
        }

        anim.Animate = true;

        // Slide-in: target is the rest position, start is 8 units to the right, e.g. rest (0,-2,0)
        // starts at (8,-2,0).
        inter.SetTo(normalPos);
        transform.localPosition = normalPos + new Vector3(8f, 0f, 0f);
        inter.SetFrom(transform.localPosition);
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();
    }

    /// <summary>
    /// Hides the next button.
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
        }

        anim.Animate = false;
    }

    /// <summary>
    /// Press event.
    /// </summary>
    public override void Down()
    {
        // Swaps to the pushed frame, rebuilds the mesh so the new frame shows, and enlarges the
        // button by 10%.
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME));
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);

        transform.localScale = Vector3.one * 1.1f;
    }

    /// <summary>
    /// Click event.
    /// </summary>
    public override void Click()
    {
        // Restores the unpressed look first; GameOverMenu.Hide then removes this button from the
        // listener.
        Out();

        GameOverMenu.Hide();

        if (LevelLoader.Instance.NextLevel())
        {            
            LevelController.Instance.RestartLevel();
        }
        else
        {
            MainMenuStats.SceneToLoad = LoadingScene.MainMenu;
            LoadManager.LoadLevelAsync("LoadingScene");
        }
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

    /// <summary>
    /// Passes through to the interpolator; GameOverMenu.Show copies the resume control's curve
    /// here.
    /// </summary>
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
