/*
 * Speech bubble that shows the result text. Show with a positive delay only stores the text and
 * arms a countdown; Update then calls Show again with no delay once the time has passed. An
 * immediate Show slides the bubble down from 12 units above and, in mission mode, writes a "Level
 * pack-level" heading. Wing tooltip control is handed back when the slide-in ends.
 */
using UnityEngine;

public class GameOverToolTip : MonoBehaviour, IInterpolationListener
{
    [SerializeField]
    private exSpriteFont font;

    [SerializeField]
    private exSpriteFont headText;

    private Interpolator inter;

    private Vector3 normalPos;

    private static GameOverToolTip instance;

    private SheepWingsTooltip[] wings;

    private float time;

    private float delay;

    private bool needDelay;

    private string text;

    public static GameOverToolTip Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
        inter = GetComponent<Interpolator>();
        inter.SetListener(this);

        normalPos = transform.localPosition;

        wings = GetComponentsInChildren<SheepWingsTooltip>();
        foreach (var wing in wings)
        {
            wing.NeedTooltipControl = false;
        }

        // Hides the whole game-over screen, which reads the other widgets' singletons, so those
        // must already be set.
        GameOverMenu.Hide();
    }

    private void Update()
    {
        if (needDelay)
        {
            // Counts up by fixedDeltaTime each frame while a delayed show is pending.
            time += Time.fixedDeltaTime;
            if (time >= delay)
            {
                // The default zero delay clears needDelay, so this fires only once.
                Show(text);
            }
        }
    }

    public void Show(string text, float delay = 0f)
    {
        this.delay = delay;
        this.text = text; 
        needDelay = delay > 0f;
        if (needDelay)
        {
            time = 0f;
            return;
        }

        foreach (var sprite in transform.GetComponentsInChildren<exSprite>())
        {
            sprite.enabled = true;
        }

        font.enabled = true;
        font.text = this.text;

        // Only the first wing's control is switched; it is restored in InterpolationEnd.
        wings[0].NeedTooltipControl = false;

        inter.SetTo(normalPos);
        transform.localPosition = normalPos + new Vector3(0f, 12f, 0f);
        inter.SetFrom(transform.localPosition);
        inter.SetState(InterpolationState.ShowUp);
        inter.Play();

        if (LevelController.IsMission)
        {
            headText.enabled = true;

            var _levelPack = -1;
            var level = -1;

            LevelController.GetLevelPackLevel(out _levelPack, out level);
            
            if (_levelPack >= 0 && level >= 0)
            {
                // Level index is zero-based, e.g. pack 2 and level 0 give "Level 2-1".
                headText.text = "Level " + _levelPack + "-" + (level + 1);
            }
            else
            {                
                headText.text = string.Empty;
            }

            headText.ForceUpdateMesh(headText.GetComponent<MeshFilter>().sharedMesh);
        }
        else
        {
            headText.enabled = false;
        }
    }

    public void Hide()
    {
        foreach (var sprite in transform.GetComponentsInChildren<exSprite>())
        {
            sprite.enabled = false;
        }
        headText.enabled = font.enabled = false;

        // Cancels any pending delayed show.
        needDelay = false;
    }

    public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
    {
        if (state == InterpolationState.ShowUp)
        {
            wings[0].NeedTooltipControl = true;
        }
    }
}
