/*
 * Drives the bull rider's head animation. On each Initialize, and after each replay of the
 * previous emotion, it turns emotion conditions off and plays the "onBull" face and eyes, unless
 * PlayerEmotionManager reports emotions locked.
 */
using UnityEngine;

public class Cmp_PlayerBullRiderHead :
    Cmp_PlayerHeadModel,
    IPlayerBullRider
{
    protected const string HEAD_ANIM_BULL = "onBull";

    [SerializeField]
    private PlayerBullRider bullRider;

    public override void Initialize(bool firstInit = false)
    {
        EmotionConditionsEnable(false);
        if (!PlayerEmotionManager.IsEmotionLocked)
        {
            AnimateEmotion(PlayerEmotions.ONBULL);
        }
        base.Initialize(firstInit);
        if (firstInit)
        {
            // Registered only on first init, so later re-initialisations do not add it again.
            bullRider.AddListener(this);
        }
    }

    public void StartFly()
    {
        if (PlayerEmotionManager.IsEmotionLocked)
        {
            return;
        }
        mHead.PlayFace(HEAD_ANIM_BULL);
		mHead.PlayEyes(HEAD_ANIM_BULL);
    }

    protected override void PlayPrevEmotionState()
    {
        base.PlayPrevEmotionState();
        EmotionConditionsEnable(false);
        this.StartFly();
    }
}
