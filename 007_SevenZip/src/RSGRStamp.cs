/*
 * Plays a record stamp: the sprites start at 2.5 times their size and shrink to normal size over
 * 0.3 seconds. At the end, a stamp sound and a hero voice line play and StampEnded is called once.
 * Awake turns the component off, so Update only runs between Show and the end of the animation.
 */
using System;
using UnityEngine;

public class RSGRStamp : MonoBehaviour
{
    private const string REPLIC_PATH = "Hero/Record";   
    private const float TIME = 0.30f;
    private const float MAX_SCALE = 2.5f;

    [SerializeField]
    private Transform sprites;
    private float time = 0;
    /// <summary>
    /// Cleared after it is called, so a caller must set it again before each Show.
    /// </summary>
    public Action StampEnded = null;

    public static RSGRStamp Instance { get; private set; }

    private void Awake()
    {
        Instance = this;

        enabled = false;
    }

    public void Show()
    {
        enabled = true;

        time = 0;

        foreach (exSprite st in sprites.GetComponentsInChildren<exSprite>())
        {   
            st.enabled = true;
        }

        sprites.localScale = new Vector3(MAX_SCALE, MAX_SCALE, 1.0f);
    }

    public void Hide()
    {
        enabled = false;

        foreach (exSprite st in sprites.GetComponentsInChildren<exSprite>())
        {
            st.enabled = false;
        }
    }

    public void StopAnimation()
    {
        // Moves the elapsed time forward by a whole animation length, so the next Update takes the
        // finishing branch.
        time += TIME;
    }

    private void Update()
    {
        time += Time.deltaTime;

        if (time < TIME)
        {
            // The scale goes from MAX_SCALE at time 0 to 1 at TIME, following time / TIME.
            float scale = MathUtil.Lerp(MAX_SCALE, 1.0f, time / TIME);

            sprites.localScale = new Vector3(scale, scale, 1.0f);
        }
        else
        {
            sprites.localScale = Vector3.one;
            // Turning the component off stops Update, so the sounds and the callback run once per
            // Show.
            enabled = false;

            SoundsPlayer.Instance.PlayFolder(UISourcesStorage.Instance.AudioSourceScrolls[0], "Objectives/Stamp", QueueType.NotEnqueueForce);
            SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, REPLIC_PATH, QueueType.NotEnqueueForce);
                
            if (StampEnded != null)
                StampEnded();

            StampEnded = null;
        }
    }
}
