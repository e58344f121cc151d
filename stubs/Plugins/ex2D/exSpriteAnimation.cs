// Stand-in for the ex2D sprite plug-in's animation player (exSpriteAnimation, exSpriteAnimState): plays the clips
// it holds by advancing their time with Time.deltaTime and showing each frame's atlas element on the exSprite of its
// object; nothing is drawn.
using System.Collections.Generic;
using ex2D;
using UnityEngine;

/// <summary>The playing state of one clip: where in the clip it is and how fast it goes.</summary>
public class exSpriteAnimState
{
    public readonly exSpriteAnimClip clip;
    /// <summary>Seconds into the clip.</summary>
    public float time;
    /// <summary>Multiplies Time.deltaTime as the state advances (0 holds it still).</summary>
    public float speed;

    public exSpriteAnimState(exSpriteAnimClip clip)
    {
        this.clip = clip;
        speed = clip.speed;
    }

    public string name { get { return clip.name; } }
    public float length { get { return clip.length; } }
    /// <summary>The index of the frame shown at the current time.</summary>
    public int frame { get { return clip.FrameAt(time); } }
}

/// <summary>Plays sprite animations. In place of the editor's data, the host puts the clips in
/// <see cref="animations"/> (and <see cref="defaultAnimation"/>, which plays at Start when
/// <see cref="playAutomatically"/> is set).</summary>
public class exSpriteAnimation : MonoBehaviour
{
    public List<exSpriteAnimClip> animations = new List<exSpriteAnimClip>();
    public exSpriteAnimClip defaultAnimation;
    public bool playAutomatically;

    // States are made per clip on first use. A copy made by Instantiate shares the original's fields,
    // so the states remember the component they were made for and are made again for a copy.
    private Dictionary<string, exSpriteAnimState> states;
    private exSpriteAnimation statesOwner;
    private exSpriteAnimState current;
    private bool playing;
    private int shownFrame = -1;

    private void Start()
    {
        if (playAutomatically && defaultAnimation != null && current == null) PlayDefault();
    }

    private void Update()
    {
        Own();
        if (current == null || !playing) return;
        current.time += Time.deltaTime * current.speed;
        float length = current.length;
        if (current.time >= length)
        {
            if (current.clip.loop && length > 0f) current.time %= length;
            else { current.time = length; playing = false; }
        }
        else if (current.time < 0f) current.time = 0f;
        ShowFrame();
    }

    /// <summary>Plays the clip with this name from its start.</summary>
    public void Play(string name)
    {
        exSpriteAnimState state = State(name);
        if (state == null) { Debug.LogWarning("exSpriteAnimation: no animation named " + name + " on " + this.name); return; }
        current = state;
        current.time = 0f;
        playing = true;
        shownFrame = -1;
        ShowFrame();
    }

    public void PlayDefault()
    {
        if (defaultAnimation != null) Play(defaultAnimation.name);
    }

    /// <summary>Stops playing; afterwards no animation is current.</summary>
    public void Stop()
    {
        Own();
        if (current != null) current.time = 0f;
        current = null;
        playing = false;
        shownFrame = -1;
    }

    /// <summary>The state of the animation playing or last played (null after Stop or before any Play).</summary>
    public exSpriteAnimState GetCurrentAnimation() { Own(); return current; }

    /// <summary>Whether the animation with this name (any, for an empty name) is playing: false once a clip
    /// that does not loop has reached its end.</summary>
    public bool IsPlaying(string name)
    {
        return Matches(name) && playing;
    }

    /// <summary>Whether the animation with this name (any, for an empty name) is current but not advancing:
    /// a clip that reached its end, or one put on a frame by SetFrame.</summary>
    public bool IsPaused(string name)
    {
        return Matches(name) && !playing;
    }

    /// <summary>Shows this frame of the named clip. The clip becomes the current one; if it was playing,
    /// it goes on playing from that frame, otherwise it holds still there.</summary>
    public void SetFrame(string name, int frame)
    {
        exSpriteAnimState state = State(name);
        if (state == null) { Debug.LogWarning("exSpriteAnimation: no animation named " + name + " on " + this.name); return; }
        if (state != current) { current = state; playing = false; }
        current.time = state.clip.FrameStart(frame);
        shownFrame = -1;
        ShowFrame();
    }

    private bool Matches(string name)
    {
        Own();
        return current != null && (string.IsNullOrEmpty(name) || current.name == name);
    }

    /// <summary>Makes this component's own states if it has none yet, or only a copied original's.</summary>
    private void Own()
    {
        if (states != null && ReferenceEquals(statesOwner, this)) return;
        states = new Dictionary<string, exSpriteAnimState>();
        statesOwner = this;
        current = null;
        playing = false;
        shownFrame = -1;
    }

    private exSpriteAnimState State(string name)
    {
        Own();
        exSpriteAnimState state;
        if (states.TryGetValue(name ?? "", out state)) return state;
        exSpriteAnimClip clip = null;
        foreach (exSpriteAnimClip c in animations) if (c != null && c.name == name) { clip = c; break; }
        if (clip == null && defaultAnimation != null && defaultAnimation.name == name) clip = defaultAnimation;
        if (clip == null) return null;
        state = new exSpriteAnimState(clip);
        states[name ?? ""] = state;
        return state;
    }

    private void ShowFrame()
    {
        int frame = current.frame;
        if (frame == shownFrame || frame < 0) return;
        shownFrame = frame;
        exSpriteAnimClip.FrameInfo info = current.clip.frameInfos[frame];
        exSprite sprite = GetComponent<exSprite>();
        if (info != null && info.atlas != null && sprite != null) sprite.SetSprite(info.atlas, info.index);
    }
}
