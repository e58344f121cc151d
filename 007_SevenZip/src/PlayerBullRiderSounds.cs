/*
 * Plays the start-of-ride line on the rider's reply source when a fresh ride begins, and on every
 * Initialize clears the step sound queues left over from running.
 */
using UnityEngine;

public class PlayerBullRiderSounds : ComponentBase, IPlayerBullRider
{
	private const string		SOUNDS_START_FLY			= "Hero/FlyOnBull";
	
	private PlayerBullRider		player;
	private SoundsPlayer		soundsPlayer;
	
	/// <summary>
	/// -2 marks an unresolved index; because it is static, it is looked up once and shared by every
	/// instance.
	/// </summary>
	private static int			soundStartFly				= -2;

	public override void Initialize (bool firstInit = false)
	{
		player = this.playObject as PlayerBullRider;
		if(firstInit)
		{
			player.AddListener(this);
			soundsPlayer = SoundsPlayer.Instance;
			if(soundStartFly == -2)
			{
				soundStartFly = soundsPlayer.GetFoldexIndex(SOUNDS_START_FLY);
			}
		}
        soundsPlayer.EraseQueue(PlayerSourcesStorage.Instance.AudioSourceStepLeft, true);
        soundsPlayer.EraseQueue(PlayerSourcesStorage.Instance.AudioSourceStepRight, true);
    }

    public void StartFly()
    {
        // Skipped when the bull was kept after a tap, so a continued ride starts silently.
        if (PlayerBullRider.ContinueFlyWithBull == false)
        {
            soundsPlayer.EraseQueue(PlayerSourcesStorage.Instance.AudioSourceSay, true);
            soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, soundStartFly, QueueType.NotEnqueueForce);
        }
    }
}
