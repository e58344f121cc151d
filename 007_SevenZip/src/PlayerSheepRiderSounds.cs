/*
 * Plays the rider's sounds in response to the sheep rider's listener calls for running, landing,
 * collisions, dismounting and jumps. Folder indices are looked up by name once and cached in
 * static fields shared by all instances. Airborne jumps may add a spoken line chosen from the
 * current emotion. These lines are throttled by a timer that Update advances and that gets a
 * random 15 to 25 second interval after each line. JumpOnSheepFlyGround arms a one-shot swap of
 * the next airborne jump sound.
 */
using UnityEngine;

public class PlayerSheepRiderSounds : ComponentBase, IPlayerHeadListener, IPlayerSheepRider
{
	private const string SOUNDS_RIDE_START = "Hero/RiderStart";

	private const string SOUNDS_HERO_SHEEP_JUMP = "Hero/Jump";

	private const string SOUNDS_JUMP_ON = "Hero/JumpOn";

	private const string SOUNDS_JUMP_ON_HAPPY = "Hero/JumpOn/Happy";

	private const string SOUNDS_JUMP_ON_HYSTERIC = "Hero/JumpOn/Hysteric";

	private const string SOUNDS_JUMP_ON_SCARY = "Hero/JumpOn/Scary";

	private const string SOUNDS_JUMP_ON_SUSPICIOUS = "Hero/JumpOn/Suspicios";

	private const string SOUNDS_JUMP_ON_HERMES = "Hero/HermesRun";

	private const string SOUNDS_JUMP_ON_SHEEPFALLEN = "Hero/JumpOn/Sheep Falled";

	private const string SOUNDS_HERO_SHEEP_LAND = "Hero/SheepLanding";

	private const string SOUNDS_HERO_SHEEP_FALL = "Hero/FallNoDeath";

	private const string SOUNDS_HERO_SHEEP_RUN = "Objects/Sheep/Run";

	private const string SOUNDS_JUMPON_RUNNER = "Hero/JumpOn/Runner";

	private const string SOUNDS_JUMPON_STICK = "Hero/JumpOn/PowerlifterStick";

	private const string SOUNDS_JUMP_SHEEP_HAPPY = "Hero/JumpOn/Sheep Falled";

	private const string SOUNDS_JUMP_HARD = "Hero/JumpLow";

	/// <summary>
	/// Set only on the first Initialize. player and soundsPlayer are used by the other methods, so
	/// Initialize(true) must run first.
	/// </summary>
	private PlayerSheepRider player;

	private SoundsPlayer soundsPlayer;

	/// <summary>
	/// Both start at 0, so the first airborne jump already passes the interval check for a spoken
	/// line.
	/// </summary>
	private float replicLastTime;

	private float replicTimeInterval;

	private bool needBdun;

	private PlayerEmotions currentEmotion;

	private int lastSheepocabraCount;

	/// <summary>
	/// -2 marks an index not yet fetched. The statics outlive instances, so later riders skip these
	/// lookups.
	/// </summary>
	private static int soundRideStart = -2;

	private static int soundHeroSheepJump = -2;

	private static int soundJumpOn = -2;

	private static int soundJumpOnHappy = -2;

	private static int soundJumpOnHysteric = -2;

	private static int soundJumpOnScary = -2;

	private static int soundJumpOnSuspicios = -2;

	private static int soundJumpOnHermes = -2;

	private static int soundJumpOnSheepFallen = -2;

	private static int soundHeroSheepLand = -2;

	private static int soundHeroSheepRun = -2;

	private static int soundsHeroSheepFall = -2;

	private static int soundRunner = -2;

	private static int soundStick = -2;

	private static int soundHeroSheepHappy = -2;

	private static int soundJumpHard = -2;

	public override void Initialize(bool firstInit = false)
	{
		if (firstInit)
		{
			player = (playObject as PlayerSheepRider);
			player.AddListener(this);
			soundsPlayer = SoundsPlayer.Instance;
			if (soundRideStart == -2)
			{
				soundRideStart = soundsPlayer.GetFoldexIndex("Hero/RiderStart");
			}
			if (soundHeroSheepJump == -2)
			{
				soundHeroSheepJump = soundsPlayer.GetFoldexIndex("Hero/Jump");
			}
			if (soundJumpOn == -2)
			{
				soundJumpOn = soundsPlayer.GetFoldexIndex("Hero/JumpOn");
			}
			if (soundJumpOnHappy == -2)
			{
				soundJumpOnHappy = soundsPlayer.GetFoldexIndex("Hero/JumpOn/Happy");
			}
			if (soundJumpOnHysteric == -2)
			{
				soundJumpOnHysteric = soundsPlayer.GetFoldexIndex("Hero/JumpOn/Hysteric");
			}
			if (soundJumpOnScary == -2)
			{
				soundJumpOnScary = soundsPlayer.GetFoldexIndex("Hero/JumpOn/Scary");
			}
			if (soundJumpOnSuspicios == -2)
			{
				soundJumpOnSuspicios = soundsPlayer.GetFoldexIndex("Hero/JumpOn/Suspicios");
			}
			if (soundHeroSheepLand == -2)
			{
				soundHeroSheepLand = soundsPlayer.GetFoldexIndex("Hero/SheepLanding");
			}
			if (soundHeroSheepRun == -2)
			{
				soundHeroSheepRun = soundsPlayer.GetFoldexIndex("Objects/Sheep/Run");
			}
			if (soundsHeroSheepFall == -2)
			{
				soundsHeroSheepFall = soundsPlayer.GetFoldexIndex("Hero/FallNoDeath");
			}
			if (soundJumpOnHermes == -2)
			{
				soundJumpOnHermes = soundsPlayer.GetFoldexIndex("Hero/HermesRun");
			}
			if (soundJumpOnSheepFallen == -2)
			{
				soundJumpOnSheepFallen = soundsPlayer.GetFoldexIndex("Hero/JumpOn/Sheep Falled");
			}
			if (soundRunner == -2)
			{
				soundRunner = soundsPlayer.GetFoldexIndex("Hero/JumpOn/Runner");
			}
			if (soundStick == -2)
			{
				soundStick = soundsPlayer.GetFoldexIndex("Hero/JumpOn/PowerlifterStick");
			}
			if (soundHeroSheepHappy == -2)
			{
				// Reads the same folder as soundJumpOnSheepFallen, so small-sheep landings and the
				// swapped jump sound share one sound set.
				soundHeroSheepHappy = soundsPlayer.GetFoldexIndex("Hero/JumpOn/Sheep Falled");
			}
			if (soundJumpHard == -2)
			{
				soundJumpHard = soundsPlayer.GetFoldexIndex("Hero/JumpLow");
			}
		}
		// Runs on every Initialize, not only the first, so each mount plays the start line.
		soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, soundRideStart, QueueType.NotEnqueue);
		currentEmotion = PlayerSounds.LastEmotion;
		// Starts one enum step above the emotion PlayerSounds last reported, except HYSTERIC,
		// which stays as is.
		if (currentEmotion != PlayerEmotions.HYSTERIC)
		{
			currentEmotion++;
		}
	}

	public void Run()
	{
		soundsPlayer.EraseQueue(PlayerSourcesStorage.Instance.AudioSourceStepLeft, true);
		soundsPlayer.EraseQueue(PlayerSourcesStorage.Instance.AudioSourceStepRight, true);
		// Both step sources are cleared, but the loop restarts on the left source only.
		soundsPlayer.AddLoopQueue(PlayerSourcesStorage.Instance.AudioSourceStepLeft, "Objects/Sheep/Run");
	}

	public void Jump()
	{
		if (!player.IsFly())
		{
			soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceJump, soundHeroSheepJump, QueueType.NotEnqueueForce);
		}
		else
		{
			int num = -1;
			// Night-time line that plays when the count of live sheepocabras changed since the
			// last one. It resets replicLastTime, so the regular line below cannot also fire on
			// this jump.
			if (SheepocabraOnHeadController.Instance.CountOfLive > 0 && lastSheepocabraCount != SheepocabraOnHeadController.Instance.CountOfLive && BackgroundController.Instance.CurrentNychthemeron() == SkyState.Night && replicLastTime >= replicTimeInterval)
			{
				replicLastTime = 0f;
				soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, soundJumpHard, QueueType.Enqueue);
				lastSheepocabraCount = SheepocabraOnHeadController.Instance.CountOfLive;
			}
			if (replicLastTime >= replicTimeInterval)
			{
				replicLastTime = 0f;
				// The next regular line waits a random 15 to 25 seconds of accumulated Update
				// time.
				replicTimeInterval = Random.Range(15f, 25f);
				if (Cmp_GermesControl.State == GermesState.CatchFly)
				{
					num = -1;
				}
				else
				{
					// Emotions other than the four listed leave num at -1, and nothing is played.
					switch (currentEmotion)
					{
					case PlayerEmotions.HAPPY:
						num = soundJumpOn;
						break;
					case PlayerEmotions.SUSPICIOUS:
						num = soundJumpOnSuspicios;
						break;
					case PlayerEmotions.SCARY:
						// Random.Range with ints excludes the upper bound, so each of the two
						// options has a 50% chance.
						num = ((Random.Range(0, 2) != 0) ? soundJumpOnScary : soundJumpOnSuspicios);
						break;
					case PlayerEmotions.HYSTERIC:
						num = ((Random.Range(0, 2) != 0) ? soundJumpOnHysteric : soundJumpOnScary);
						break;
					}
				}
				if (num != -1)
				{
					soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, num, QueueType.NotEnqueue);
				}
			}
			else if (Random.Range(0f, 1f) <= 0.2f)
			{
				// While the interval has not elapsed, a 20% chance plays the generic jump-on line
				// on the say source instead.
				num = soundJumpOn;
				soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceSay, num, QueueType.NotEnqueue);
			}
			// needBdun swaps in the sheep-fallen sound for one jump and is cleared right after.
			soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceJump, (!needBdun) ? soundHeroSheepJump : soundJumpOnSheepFallen, QueueType.NotEnqueueForce);
			PlayerSourcesStorage.Instance.AudioSourceJump.volume = 0.7f;
			if (needBdun)
			{
				needBdun = false;
			}
		}
		// Runs for grounded and airborne jumps alike, clearing the left step queue that Run and
		// LandGround fill.
		soundsPlayer.EraseQueue(PlayerSourcesStorage.Instance.AudioSourceStepLeft, true);
	}

	public void Die()
	{
	}

	public void CollisionWith(string tag, bool isJumpDown)
	{
		int num = -2;
		switch (tag)
		{
		case "Runner":
			num = soundRunner;
			break;
		case "PowerLifterStick":
			num = soundStick;
			break;
		case "Hole":
			// Hole plays its sound directly and leaves num at -2, so the effect source below is
			// skipped for it.
			soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, soundsHeroSheepFall, QueueType.NotEnqueueForce);
			break;
		}
		if (num != -2)
		{
			SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceEffect, num, QueueType.NotEnqueueForce);
			PlayerSourcesStorage.Instance.AudioSourceEffect.volume = 1f;
		}
	}

	public void LandGround()
	{
		// SMALL_SHEEP is the type the happy-sheep rider sets in its Initialize.
		if (PlayerSheepRider.SheepType == PlayerSheepRider.SheepTypeEnum.SMALL_SHEEP)
		{
			soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceLand, soundHeroSheepHappy, QueueType.NotEnqueueForce);
		}
		else
		{
			soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceLand, soundHeroSheepLand, QueueType.NotEnqueueForce);
		}
		soundsPlayer.AddLoopQueue(PlayerSourcesStorage.Instance.AudioSourceStepLeft, "Objects/Sheep/Run");
	}

	public void ChangeToPlayer()
	{
		soundsPlayer.EraseQueue(PlayerSourcesStorage.Instance.AudioSourceStepLeft, true);
		soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceSay, soundsHeroSheepFall, QueueType.NotEnqueueForce);
	}

	public void JumpOnSheepFlyGround()
	{
		needBdun = true;
	}

	public void StopReplic()
	{
		// Clears the queue only while the replic source is playing.
		if (PlayerSourcesStorage.Instance.AudioSourceReplic.isPlaying)
		{
			SoundsPlayer.Instance.EraseQueue(PlayerSourcesStorage.Instance.AudioSourceReplic, true);
		}
	}

	public void InHole()
	{
	}

	private void Update()
	{
		replicLastTime += Time.deltaTime;
	}

	public void EmotionEvent(PlayerEmotions emotion, object obj)
	{
		// Replaces the emotion chosen in Initialize, and the next regular airborne line uses it.
		currentEmotion = emotion;
	}
}
