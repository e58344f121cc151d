/*
 * Retry button on the game-over screen, with the same slide-in, press and release handling as the
 * next button plus a separate plate sprite. The shiny flag drives its animation, and GameOverMenu
 * passes it as true after a run that did not end well. Click hides the menu and restarts the
 * current level.
 */
using UnityEngine;

public class GameOverRetryButton : BoxButton
{
    private const string FIRST_SPRITE_NAME = "gameover_retry";

    private const string SECOND_SPRITE_NAME = "gameover_retry_pushed";

    /// <summary>
    /// Set in Awake and returned by GetInstance; the last button to wake wins.
    /// </summary>
    protected static GameOverRetryButton instance;

    private exSprite sprite;

    [SerializeField]
    private exSprite plate;

    private Interpolator inter;

    private Vector3 normalPos;

    private ButtonAnimation anim;

    /// <summary>
    /// Gets the GameOverRetryButton instance.
    /// </summary>
    /// <returns>The GameOverRetryButton instance.</returns>
    public static GameOverRetryButton GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        instance = this;
        sprite = GetComponent<exSprite>();
        inter = GetComponent<Interpolator>();
        normalPos = transform.localPosition;
        anim = GetComponentInChildren<ButtonAnimation>();
        // Starts hidden; Hide tolerates a missing BoxButtonListener.
        Hide();
    }

    public void Show(bool shiny = false)
    {
        BoxButtonListener.GetInstance().AddButton(this);

        sprite.enabled = true;
        plate.enabled = true;

        // Animates only when asked, unlike the next button, which always animates.
        anim.Animate = shiny;

        // Starts 8 units right of the rest position and slides back to it.
        inter.SetTo(normalPos);
        transform.localPosition = normalPos + new Vector3(8f, 0f, 0f);
        inter.SetFrom(transform.localPosition);
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();
    }

    public void Hide()
    {
        var boxButtonListener = BoxButtonListener.GetInstance();
        if (boxButtonListener != null)
        {
            boxButtonListener.RemoveButton(this);
        }

        sprite.enabled = false;
        plate.enabled = false;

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
        // Restores the normal frame and scale before the menu is hidden and the level restarted.
        Out();

        GameOverMenu.Hide();

        LevelController.Instance.RestartLevel();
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
