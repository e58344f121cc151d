// Stand-in for the ex2D sprite plug-in's animation player (exSpriteAnimation, exSpriteAnimState): there are no
// animation clips here, so no animation is ever current and nothing plays; nothing is drawn.
using UnityEngine;

/// <summary>The playing state of one clip. Never made here, as there are no clips.</summary>
public class exSpriteAnimState
{
    public string name;
    /// <summary>Seconds into the clip.</summary>
    public float time;
    public float length;
    /// <summary>Multiplies Time.deltaTime as the state advances (0 holds it still).</summary>
    public float speed;
    /// <summary>The index of the frame shown at the current time.</summary>
    public int frame;
}

/// <summary>Plays sprite animations. It knows no clips: Play and SetFrame only warn, and no animation is
/// current, playing or paused.</summary>
public class exSpriteAnimation : MonoBehaviour
{
    public void Play(string name) { NoAnimation(name); }

    /// <summary>There is no default animation: does nothing.</summary>
    public void PlayDefault() { }

    public void Stop() { }

    /// <summary>Always null: no animation is current.</summary>
    public exSpriteAnimState GetCurrentAnimation() { return null; }

    public bool IsPlaying(string name) { return false; }

    public bool IsPaused(string name) { return false; }

    public void SetFrame(string name, int frame) { NoAnimation(name); }

    private void NoAnimation(string name)
    {
        Debug.LogWarning("exSpriteAnimation: no animation named " + name + " on " + this.name);
    }
}
