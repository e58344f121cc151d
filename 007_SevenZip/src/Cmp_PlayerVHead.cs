
/*
 * Chooses the player head's eyes and face animations from player state callbacks. Each handler
 * records its state before checking the emotion lock. This lets PlayPrevEmotionState, called when
 * an emotion ends, replay the handler for the latest state. It also means a locked emotion
 * suppresses the animation but not the bookkeeping.
 */
using UnityEngine;

public class Cmp_PlayerVHead : Cmp_PlayerHeadModel, IPlayer
{
    private enum PlayerHeadState
    {
        Jump = 0,
        Run,
        Damage,
        LevitationNoCloak,
    }
#pragma warning disable
    [SerializeField]
    private Player m_player;
#pragma warning restore

    /// <summary>
    /// Last state set by Run, Jump, Damage or LevitationNoCloak; read by PlayPrevEmotionState.
    /// </summary>
    private PlayerHeadState state;

    public override void Initialize(bool firstInit)
    {
        // Head conditions are reset before the base initialization runs.
        mHead.ResetCondition();
        base.Initialize(firstInit);
        
        if (firstInit)
            m_player.AddListener(this);
    }

    public void Run()
    {
        state = PlayerHeadState.Run;
        if (PlayerEmotionManager.IsEmotionLocked == false)
        {
            mHead.EmotionConditionEnable(true);
        }
    }

    public void Jump()
    {
        state = PlayerHeadState.Jump;
        
        if(PlayerEmotionManager.IsEmotionLocked)
            return;

        EmotionConditionsEnable(false);
        mHead.PlayEyes("surprise");
        // A HAPPY emotion keeps its own face during a jump; only the eyes change.
        switch (PlayerEmotionManager.GetCurrentEmotion())
        {
            case PlayerEmotions.HAPPY:
                break;
            default:
                mHead.PlayFace("jump");
                break;
        }
    }

    public void Damage()
    {
        state = PlayerHeadState.Damage;
        if(PlayerEmotionManager.IsEmotionLocked)
            return;
        mHead.PlayEyes("damage");
        mHead.PlayFace("damage");
    }

    public void LevitationNoCloak()
    {
        state = PlayerHeadState.LevitationNoCloak;
        
        if(PlayerEmotionManager.IsEmotionLocked)
            return;

        mHead.PlayEyes("levitationNoCloak");
        // HAPPY and SUSPICIOUS keep their current face; other emotions switch to the levitation
        // face.
        switch(PlayerEmotionManager.GetCurrentEmotion())
        {
            case PlayerEmotions.HAPPY:
            case PlayerEmotions.SUSPICIOUS:
                break;
            default:
                mHead.PlayFace("levitationNoCloak");
                break;
        }
    }

    /// <summary>
    /// After the base restores its state, the matching handler is re-run, so its lock check and
    /// emotion-specific branches apply again.
    /// </summary>
    protected override void PlayPrevEmotionState()
    {
        base.PlayPrevEmotionState();

        switch(state)
        {
        case PlayerHeadState.Run:
            Run();
            break;
        case PlayerHeadState.Jump:
            Jump();
            break;
        case PlayerHeadState.Damage:
            Damage();
            break;
        case PlayerHeadState.LevitationNoCloak:
            LevitationNoCloak();
            break;
        }
    }

    public void Die()
    { }

    public void DieOf(PlayObject killer)
    { }

    public void LandGround()
    {
        // Re-enables the emotion conditions that Jump disabled.
        EmotionConditionsEnable(true);
    }

    public void Levitation()
    { }

    public void CollisionWith(string tag, bool isJumpDown)
    { }

    public void PlayerEvent(EPlayerEvent plEvent, object obj)
    { }

    public void Created()
    { }

    public void Invulnerable(float time)
    {
    }

    public void InHole()
    {
    }
}
