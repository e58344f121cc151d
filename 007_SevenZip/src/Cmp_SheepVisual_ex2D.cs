/*
 * Animates a 2D sprite sheep with exSpriteAnimation. Jump plays the rise clip, Update swaps to the
 * fall clip once vertical velocity turns negative, and LandGround plays the landing clip. When the
 * landing clip reaches its length, Update calls Run to return to the walk loop.
 */
using UnityEngine;

public class Cmp_SheepVisual_ex2D : Cmp_SheepVisual
{
    private const string JUMP_0 = "anim_sheep_jump_0";
    private const string JUMP_1 = "anim_sheep_jump_1";
    private const string JUMP_2 = "anim_sheep_jump_2";
    private const string RUN = "anim_sheep_walk";

    private exSpriteAnimation anim;

    public override void Initialize (bool firstInit)
    {
        base.Initialize (firstInit);

        if (firstInit) {
            anim = GetComponent<exSpriteAnimation> ();
        }
    }

    public void Run ()
    {
        if (!anim.IsPlaying (RUN)) {
            anim.Play (RUN);
        }

        if (sheep.IsContinueRunWithPlayer) {
            // Walk speed follows the player's velocity while the sheep rides along, otherwise the
            // sheep's own x velocity. While isJump is set, the clip is frozen at speed 0.
            anim.GetCurrentAnimation ().speed = isJump ? 0 : PlayerVelocityInfo.Instance.GetVelocity ();
        } else {
            anim.GetCurrentAnimation ().speed = isJump ? 0 : selfRigidBody.velocity.x;
        }
    }

    public override void Jump ()
    {
        base.Jump ();

        anim.Play (JUMP_0);
    }

    public override void LandGround ()
    {
        base.LandGround ();

        anim.Play (JUMP_2);
    }

    void Update ()
    {
        if (anim.IsPlaying (JUMP_0) && selfRigidBody.velocity.y < 0) {
            anim.Play (JUMP_1);
        } else if (anim.IsPlaying (JUMP_2)) {
            exSpriteAnimState animState = anim.GetCurrentAnimation ();
            if (animState.time >= animState.length) {
                Run ();
            }
        }
    }
}
