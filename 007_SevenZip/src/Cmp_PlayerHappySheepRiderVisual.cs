/*
 * Plays the happy rider's body clips. "jump" plays on run start and on each jump, "down" plays
 * once when vertical velocity first turns negative, and "bam" plays when the control reports a
 * fall-down. The bodyFallDown latch keeps "down" from playing again and from replacing "bam". The
 * component subscribes in Initialize and unsubscribes in Deactivate.
 */
using UnityEngine;

public class Cmp_PlayerHappySheepRiderVisual : Cmp_PlayerSheepRiderVisual, Cmp_PlayerHappySheepRiderControl.IListener
{
    private const string ANIMATION_BODY_HAPPY_JUMP = "jump";
    private const string ANIMATION_BODY_HAPPY_DOWN = "down";
    private const string ANIMATION_BODY_HAPPY_HIT = "bam";

    /// <summary>
    /// Latch that a jump or run start clears and that a fall or a click notification sets.
    /// </summary>
    protected bool bodyFallDown;

    public override void Initialize(bool firstInit)
    {
        base.Initialize(firstInit);
        Cmp_PlayerHappySheepRiderControl.AddListener(this);

        bodyFallDown = false;
    }

    public override void Deactivate()
    {
        base.Deactivate();
        Cmp_PlayerHappySheepRiderControl.RemoveListener(this);
    }

    public void OnFallDown()
    {
        bodyFallDown = true;
        m_modelBody.PlayIfAnimationExist(ANIMATION_BODY_HAPPY_HIT);
    }

    protected override void OnRun()
    {
        base.OnRun();

        m_modelBody.PlayIfAnimationExist(ANIMATION_BODY_HAPPY_JUMP);
        bodyFallDown = false;
    }

    public override void Jump()
    {
        base.Jump();

        m_modelBody.PlayIfAnimationExist(ANIMATION_BODY_HAPPY_JUMP);
        bodyFallDown = false;
    }


    protected override void Update()
    {
        base.Update();

        if (!bodyFallDown)
        {
            if (m_playerSheepRider.rigidbody.velocity.y < 0.0f)
            {
                m_modelBody.PlayIfAnimationExist(ANIMATION_BODY_HAPPY_DOWN);
                bodyFallDown = true;
            }
        }
    }

}
