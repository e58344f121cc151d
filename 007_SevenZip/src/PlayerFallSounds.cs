/*
 * Plays the fall sounds. The first hit plays on each non-first init, the second on MoveEnd and the
 * third on the first LandGround. A non-first init also clears both step queues and has a
 * one-in-five chance of playing an extra Hermes sound.
 */
using System;
using UnityEngine;

public class PlayerFallSounds : ComponentBase, IPlayerFall
{
    private const string SOUNDS_FALL_FIRST = "Hero/FallHitFirst";
    private const string SOUNDS_FALL_SECOND = "Hero/FallHitSecond";
    private const string SOUNDS_FALL_THIRD = "Hero/FallHitThird";
    private const string SOUNDS_HERMES_LAUGTH = "Hermes/Stomach";

    private PlayerFall player;

	private SoundsPlayer soundsPlayer;

    private bool needThirdSound = true;

    /// <summary>
    /// -2 marks an index not yet looked up. These are static, so the lookup happens once for all
    /// instances.
    /// </summary>
    private static int soundFallFirst = -2;
    private static int soundFallSecond = -2;
    private static int soundFallThird = -2;

    private static int soundsHermes = -2;
    public override void Initialize(bool firstInit = false)
    {
        if (firstInit == true)
        {
            player = playObject as PlayerFall;
		    soundsPlayer = SoundsPlayer.Instance;

            if (soundFallFirst == -2)
            {
                soundFallFirst = soundsPlayer.GetFoldexIndex(SOUNDS_FALL_FIRST);
            } 

            if (soundFallSecond == -2)
            {
                soundFallSecond = soundsPlayer.GetFoldexIndex(SOUNDS_FALL_SECOND);
            } 

            if (soundFallThird == -2)
            {
                soundFallThird = soundsPlayer.GetFoldexIndex(SOUNDS_FALL_THIRD);
            }

            if (soundsHermes == -2)
            {
                soundsHermes = soundsPlayer.GetFoldexIndex(SOUNDS_HERMES_LAUGTH);
            }

            // The first init only resolves indices; registering and playback wait for later inits.
            return;
        }

        player.AddListener(this);

        soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceCollision, soundFallFirst, QueueType.NotEnqueueForce);
        
        soundsPlayer.EraseQueue(PlayerSourcesStorage.Instance.AudioSourceStepLeft, true);
        soundsPlayer.EraseQueue(PlayerSourcesStorage.Instance.AudioSourceStepRight, true);

        // Range(0, 5) on ints returns 0 to 4, so this branch runs 20% of the time.
        if (UnityEngine.Random.Range(0, 5) == 0)
        {
            soundsPlayer.PlayFolder(HermesSourcesStorage.Instance.Hermes, soundsHermes, QueueType.NotEnqueueForce);
        }
    }

    public void MoveStart()
    {
         
    }

    public void MoveEnd()
    {
        soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceCollision, soundFallSecond, QueueType.NotEnqueueForce);
    }

    public void End()
    {
        
    }

    public void LandGround()
    {
        // The flag is never reset, so the third sound plays once per component lifetime.
        if (needThirdSound)
        {
            soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceCollision, soundFallThird, QueueType.NotEnqueueForce);
            needThirdSound = false;
        }
    } 
}
