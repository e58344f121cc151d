/*
 * Counts consecutive jump-down collisions and picks a body clip for the combo. Each jump-down
 * collision raises comboCount and calls ExtraJump. A run start resets the count to 0. With a count
 * of 1 or 2 ExtraJump plays JumpPick, at 3 it plays inSerf, from 4 to 9 it plays Serf, and at 10
 * it plays Yahoo and drops the count back to 3, so the next collision gives 4 and Serf. Jumping
 * with a combo stops the current clip and replays the combo clip, and with no combo it plays Jump1
 * or Jump2 at random.
 */
using UnityEngine;

public class Cmp_PlayerSheepRiderExVisual : Cmp_PlayerSheepRiderVisual
{
    protected const string ANIMATION_BODY_RUN = "Run";
    protected const string ANIMATION_BODY_JUMP = "Jump";
    protected const string ANIMATION_BODY_JUMP_PICK = "JumpPick";

    protected const string ANIMATION_BODY_IN_SERF = "inSerf";
    protected const string ANIMATION_BODY_SERF = "Serf";
    protected const string ANIMATION_BODY_YAHOO = "Yahoo";

    protected const int COMBO_FOR_SERF = 3;
    protected const int COMBO_FOR_YAHOO = 10;

    protected int comboCount;    

    public override void Initialize(bool firstInit)
    {
        base.Initialize(firstInit);
        // The event is attached to the "Jump2" clip, the variant whose repeat plays are counted
        // below.
        m_modelBody.AddEvent(ANIMATION_EVENT_UNIQUE_JUMP, ANIMATION_BODY_JUMP + 2, this);
    }

    protected override void OnRun()
    {
        base.OnRun();

        // Random.Range(0, 2) on ints returns 0 or 1, so this plays "Run1" or "Run2".
        m_modelBody.PlayIfAnimationExist(ANIMATION_BODY_RUN + (Random.Range(0, 2) + 1));

        comboCount = 0;
        JumpState = JumpStates.Normal;
    }

    protected void ExtraJump()
    {
        if (comboCount == 3)
        {
            m_modelBody.Play(ANIMATION_BODY_IN_SERF);
            JumpState = JumpStates.Serf;
        }
        else if (comboCount == COMBO_FOR_YAHOO)
        {
            m_modelBody.Play(ANIMATION_BODY_YAHOO);
            JumpState = JumpStates.Yahoo;
            comboCount = 3;
        }
        else if (comboCount > COMBO_FOR_SERF)
        {
            m_modelBody.Play(ANIMATION_BODY_SERF);
            JumpState = JumpStates.Serf;
        }
        else
        {
            m_modelBody.Play(ANIMATION_BODY_JUMP_PICK);
            JumpState = JumpStates.Normal;
        }
    }

    public override void Jump()
    {
        base.Jump();

        if (comboCount > 0)
        {
            m_modelBody.CurAnimStop();
            ExtraJump();
            return;
        }

        var rnd = Random.Range(0, 2) + 1;
        m_modelBody.PlayIfAnimationExist(ANIMATION_BODY_JUMP + rnd);
        // Consecutive "Jump2" picks raise the counter, and a "Jump1" pick clears it.
        if (rnd == 2)
            countUniqueJumpForSay++;
        else
            countUniqueJumpForSay = 0;
    }

    public override void CollisionWith(string tag, bool isJumpDown)
    {
        if (isJumpDown)
        {
            // Rotation and the unique-jump count are reset before the combo clip is chosen, and
            // the base handler runs only afterwards.
            selfTransform.rotation = Quaternion.identity;
            countUniqueJumpForSay = 0;
            comboCount++;
            ExtraJump();
        }

        base.CollisionWith(tag, isJumpDown);
    }
}
