/*
 * Plays the burst-bag animation for a SheepBagBang. It shows frame 0 when the fall starts and runs
 * the animation from its first frame on landing.
 */
using UnityEngine;

public class Cmp_SheepBagBangVisual : Cmp_VisualBase, ISheepBagBang
{
    private const string ANIMATION_NAME = "anim_sheep_bang_bag";

    private exSpriteAnimation spriteAnim;
    private SheepBagBang sheepBagBang;

    public override void Initialize(bool firstInit)
    {
        base.Initialize(firstInit);

        if (true == firstInit)
        {
            // selfTransform
            selfTransform = transform;

            spriteAnim = GetComponent<exSpriteAnimation>();
            sheepBagBang = playObject as SheepBagBang;
        }

        // Registration repeats on every Initialize, because SheepBagBang.Initialize clears its
        // listener list each time.
        sheepBagBang.AddListener(this);
    }

    public void StartFall()
    {
        spriteAnim.SetFrame(ANIMATION_NAME, 0);
    }

    public void LandGround()
    {
        // Play and then SetFrame 0 so the animation always restarts from its first frame.
        spriteAnim.Play(ANIMATION_NAME);
        spriteAnim.SetFrame(ANIMATION_NAME, 0);
    }
}
