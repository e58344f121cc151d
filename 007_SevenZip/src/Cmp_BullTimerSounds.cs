/*
 * Starts the bull timer's tick sound on each Initialize. The first call caches the timer, its
 * audio source and the player, and resolves the tick folder index once into a static. Every call
 * then registers as the timer's listener again and plays the tick. The IBullTimer callbacks do
 * nothing.
 */
using UnityEngine;

public class Cmp_BullTimerSounds : ComponentBase, IBullTimer
{

	private const string SOUNDS_BULL_TIMER_TICK = "Objects/Bull/Timer/Tick";

	private AudioSource source;
	private BullTimer bullTimer;
	private SoundsPlayer player;

	static int soundBullTimerTick = -2;

	public override void Initialize(bool firstInit = false)
	{
		if (firstInit)
		{
			bullTimer = playObject as BullTimer;
			source = ObjectsSourcesStorage.Instance.AudioSourceTimer;
			player = SoundsPlayer.Instance;

			if (soundBullTimerTick == -2)	//  если sound индексы еще неопределены
			{
				soundBullTimerTick = player.GetFoldexIndex(SOUNDS_BULL_TIMER_TICK);
			}
		}

		bullTimer.AddListener(this);
		player.PlayFolder(source, soundBullTimerTick, QueueType.NotEnqueueForce);
	}

	// -------------IBullTimer---------------

	public void TickTime(int seconds)
	{

	}

	public void Hide()
	{

	}
}
