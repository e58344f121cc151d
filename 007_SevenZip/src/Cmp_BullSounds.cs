/*
 * Plays the bull's launch and moo sounds when the bull flies. The first Initialize resolves both
 * folder indexes into statics once, takes the Bull from playObject, subscribes to it and caches
 * two audio sources from ObjectsSourcesStorage for Fly to use.
 */
using UnityEngine;

public class Cmp_BullSounds : ComponentBase, IBull
{

	private const string SOUNDS_BULL_MOO = "Objects/Bull/Moo";
	private const string SOUNDS_BULL_LAUNCH = "Objects/Bull/Timer";

	private Bull bull;
	private SoundsPlayer player;

	private AudioSource sourceLaunch;
	private AudioSource sourceMoo;

	static int soundBullMoo = -2;
	static int soundsBullLaunch = -2;

	public override void Initialize(bool firstInit = false)
	{
		if (firstInit)
		{
			player = SoundsPlayer.Instance;
			if (soundBullMoo == -2)	//  если sound индексы еще неопределены
			{
				soundBullMoo = player.GetFoldexIndex(SOUNDS_BULL_MOO);
				soundsBullLaunch = player.GetFoldexIndex(SOUNDS_BULL_LAUNCH);
			}
			bull = playObject as Bull;
			bull.AddListener(this);
			ObjectsSourcesStorage osc = ObjectsSourcesStorage.Instance;
			sourceLaunch = osc.AudioSourceBullLaunch;
			sourceMoo = osc.AudioSourceBullMoo;
		}
	}

	public void Fly()
	{
		// Nothing plays while PlayerBullRider.ContinueFlyWithBull is set, and each source's volume
		// is set back to 1 after its play call.
		if (!PlayerBullRider.ContinueFlyWithBull)
		{
			player.PlayFolder(sourceLaunch, soundsBullLaunch, QueueType.NotEnqueueForce);
			sourceLaunch.volume = 1;

			player.PlayFolder(sourceMoo, soundBullMoo, QueueType.NotEnqueueForce);
			sourceMoo.volume = 1;
		}
	}



}
