/*
 * Leaderboard toggle button for the game-over screen, built on BoxButton. Awake stores a static
 * instance, caches its sprites and home position, then hides itself. Show registers the button
 * with BoxButtonListener, turns its sprites on and slides it in from 8 units left through the
 * Interpolator. Click shows or hides LeaderboardManager, and Down and Out swap between the pressed
 * and normal frames and scales.
 */
using UnityEngine;

public class GameOverLeaderboard : BoxButton
{
    private const string FIRST_SPRITE_NAME = "leaderboard_on";
    private const string SECOND_SPRITE_NAME = "leaderboard_off";

    private static GameOverLeaderboard instance;
    private exSprite sprite;
    private exSprite[] sprites;

    private Interpolator inter;
    private Vector3 normalPos;

    public static GameOverLeaderboard GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;

        sprite = GetComponent<exSprite>();
        // The result includes the sprite on this object as well as the children's, so Show and
        // Hide toggle both.
        sprites = GetComponentsInChildren<exSprite>();
        inter = GetComponent<Interpolator>();

        normalPos = transform.localPosition;

        Hide();
    }

    public void Show()
    {
        BoxButtonListener.GetInstance().AddButton(this, 1);

        foreach (exSprite sprite in sprites)
        {
            sprite.enabled = true;
            sprite.renderer.enabled = true;
        }

        Out();
        inter.SetTo(normalPos);
        // The target comes from the remembered home position, and the start is read only after the
        // transform moves. The slide therefore always begins 8 units left of home, even if the
        // button was left elsewhere.
        transform.localPosition = normalPos - new Vector3(8, 0, 0);
        inter.SetFrom(transform.localPosition);
        inter.SetState(InterpolationState.ShowUp);

        inter.Play();
    }

    public void Hide()
    {
        // Hide also runs from Awake, so the listener lookup is checked for null before the button
        // is removed.
        BoxButtonListener listener = BoxButtonListener.GetInstance();
        if (listener != null)
        {
            listener.RemoveButton(this);
        }

        foreach (exSprite sprite in sprites)
        {
            sprite.enabled = false;
            sprite.renderer.enabled = false;
        }
    }

    public override void Down()
    {
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME), false);
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);

        transform.localScale = Vector3.one * 1.1f;
    }

    public override void Click()
    {
        if (LeaderboardManager.Instance.Showed)
        {
            LeaderboardManager.Instance.Hide();
            // Out restores the normal frame and scale after the board closes; when the board
            // opens, the pressed look stays.
            Out();
        }
        else
        {
            LeaderboardManager.Instance.Show();
        }
    }

    public override void Out()
    {
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME), false);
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
