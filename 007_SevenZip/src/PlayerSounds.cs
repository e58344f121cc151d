/*
 * Chooses and plays the on-foot player's sounds in response to Player and head events. Folder
 * indices are resolved once into static fields. Jump, CollisionWith, LandGround, PlayRunSounds and
 * PlayerEvent then pick a folder and an audio source, and emotion reports from the head decide
 * which jump-on line is used. Spoken lines are throttled by replicLastTime, which Update advances
 * each frame, against a random interval of 15 to 25 seconds. A few flags carry state from one
 * event to the next; for example, landing on a barrier silences the following jump.
 */
using UnityEngine;

public class PlayerSounds : ComponentBase, IPlayer, IPlayerHeadListener
{
    private const string SOUNDS_JUMP_VARIANT_ONE = "Hero/Jump";
    private const string SOUNDS_JUMP_VARIANT_TWO = "Hero/Jump 1";
    private const string SOUNDS_JUMP_ON = "Hero/JumpOn";
    private const string SOUNDS_JUMP_ON_HAPPY = "Hero/JumpOn/Happy";
    private const string SOUNDS_JUMP_ON_HYSTERIC = "Hero/JumpOn/Hysteric";
    private const string SOUNDS_JUMP_ON_SCARY = "Hero/JumpOn/Scary";
    private const string SOUNDS_JUMP_ON_SUSPICIOUS = "Hero/JumpOn/Suspicios";
    private const string SOUNDS_JUMP_ON_HERMES = "Hero/HermesRun";
    private const string SOUNDS_JUMP_ON_SHEEPFALLEN = "Hero/JumpOn/Sheep Falled";
    private const string SOUNDS_LEVITATION = "Hero/Levitation";
    private const string SOUNDS_NOT_LEVITATION = "Hero/Levitation/NotGlide";
    private const string SOUNDS_LAND = "Hero/Landing";
    private const string SOUNDS_STEP_LEFT = "Hero/Steps/Left";
    private const string SOUNDS_STEP_RIGHT = "Hero/Steps/Right";
    private const string SOUNDS_STEP_COLLISION_NO_DEATH = "Hero/FallNoDeath";
    private const string SOUNDS_JUMPON_RUNNER = "Hero/JumpOn/Runner";
    private const string SOUNDS_JUMPON_STICK = "Hero/JumpOn/PowerlifterStick";
    private const string SOUNDS_FALL_IN_HOLE = "Hero/FlyOnBull";
    private const string SOUNDS_JUMP_HARD = "Hero/JumpLow";

    private Player player;
    private SoundsPlayer soundsPlayer;

    /// <summary>
    /// -2 means not yet resolved; these statics are looked up once and then shared by every
    /// instance.
    /// </summary>
    private static int soundJumpVariantOne = -2;
    private static int soundJumpVariantTwo = -2;
    private static int soundJumpOn = -2;
    private static int soundJumpOnHappy = -2;
    private static int soundJumpOnHysteric = -2;
    private static int soundJumpOnScary = -2;
    private static int soundJumpOnSuspicios = -2;
    private static int soundJumpOnHermes = -2;
    private static int soundJumpOnSheepFallen = -2;
    private static int soundLand = -2;
    private static int soundStepLeft = -2;
    private static int soundStepRight = -2;
    private static int soundCollisionNoDeath = -2;
    private static int soundLevitation = -2;
    private static int soundNotLevitation = -2;
    private static int soundRunner = -2;
    private static int soundStick = -2;
    private static int soundFallInHole = -2;
    private static int soundJumpHard = -2;

    /// <summary>
    /// Static, so LastEmotion reports the latest emotion across all instances; Initialize resets it
    /// to HAPPY.
    /// </summary>
    private static PlayerEmotions currentEmotion;
    /// <summary>
    /// Seconds since the last throttled line. Update adds each frame's delta, and a line is allowed
    /// once this reaches replicTimeInterval.
    /// </summary>
    private static float replicLastTime = 0f;
	public static void SetReplicLastTime(float value)
	{
		replicLastTime = value;
	}
    /// <summary>
    /// Starts at 0, so the first jump-down collision can play a line at once; each line then draws
    /// a new interval of 15 to 25 seconds.
    /// </summary>
    private float replicTimeInterval = 0f;
    /// <summary>
    /// needJumpOn and wasJumpOn together stop the 20% jump-on line from playing on two jump-down
    /// collisions in a row.
    /// </summary>
    private bool needJumpOn = true;
    private bool wasJumpOn = false;
    /// <summary>
    /// Lets the no-cloak levitation line play once per LevitationStart.
    /// </summary>
    private bool needCantLevitate = true;
    /// <summary>
    /// Set by a jump-down landing on a barrier so the next in-flight Jump plays nothing.
    /// </summary>
    private bool	jumpOnBarrier	= false;
    /// <summary>
    /// Set by JumpOnSheepFlyGround so the next in-flight Jump plays the sheep-fallen folder instead
    /// of the support clip.
    /// </summary>
    private bool	needBdun		= false;
    /// <summary>
    /// Sheepocabra count at the last hard-jump line; the next such line waits until the count
    /// changes.
    /// </summary>
    private int lastSheepocabraCount = 0;

    public override void Initialize(bool firstInit = false)
    {
        if (firstInit)
        {
            player = this.playObject as Player;
            player.AddListener(this);
            // Subscribes to both the Player and its head, so EmotionEvent arrives here.
            player.GetComponentInChildren<Cmp_PlayerVHead>().AddListener(this);
        }
        // Read on every Initialize; each lookup below runs only while its field is still -2.
        soundsPlayer = SoundsPlayer.Instance;
        if (soundJumpVariantOne == -2)
        {
            soundJumpVariantOne = soundsPlayer.GetFoldexIndex(SOUNDS_JUMP_VARIANT_ONE);
        }
        if (soundJumpVariantTwo == -2)
        {
            soundJumpVariantTwo = soundsPlayer.GetFoldexIndex(SOUNDS_JUMP_VARIANT_TWO);
        }
        if (soundJumpOn == -2)
        {
            soundJumpOn = soundsPlayer.GetFoldexIndex(SOUNDS_JUMP_ON);
        }
        if (soundJumpOnHappy == -2)
        {
            soundJumpOnHappy = soundsPlayer.GetFoldexIndex(SOUNDS_JUMP_ON_HAPPY);
        }
        if (soundJumpOnHysteric == -2)
        {
            soundJumpOnHysteric = soundsPlayer.GetFoldexIndex(SOUNDS_JUMP_ON_HYSTERIC);
        }
        if (soundJumpOnScary == -2)
        {
            soundJumpOnScary = soundsPlayer.GetFoldexIndex(SOUNDS_JUMP_ON_SCARY);
        }
        if (soundJumpOnSuspicios == -2)
        {
            soundJumpOnSuspicios = soundsPlayer.GetFoldexIndex(SOUNDS_JUMP_ON_SUSPICIOUS);
        }
        if (soundLand == -2)
        {
            soundLand = soundsPlayer.GetFoldexIndex(SOUNDS_LAND);
        }
        if (soundStepLeft == -2)
        {
            soundStepLeft = soundsPlayer.GetFoldexIndex(SOUNDS_STEP_LEFT);
        }
        if (soundStepRight == -2)
        {
            soundStepRight = soundsPlayer.GetFoldexIndex(SOUNDS_STEP_RIGHT);
        }
        if (soundCollisionNoDeath == -2)
        {
            soundCollisionNoDeath = soundsPlayer.GetFoldexIndex(SOUNDS_STEP_COLLISION_NO_DEATH);
        }
        if (soundJumpOnHermes == -2)
        {
            soundJumpOnHermes = soundsPlayer.GetFoldexIndex(SOUNDS_JUMP_ON_HERMES);
        }
        if (soundJumpOnSheepFallen == -2)
        {
            soundJumpOnSheepFallen = soundsPlayer.GetFoldexIndex(SOUNDS_JUMP_ON_SHEEPFALLEN);
        }
        if (soundLevitation == -2)
        {
            soundLevitation = soundsPlayer.GetFoldexIndex(SOUNDS_LEVITATION);
        }
        if (soundNotLevitation == -2)
        {
            soundNotLevitation = soundsPlayer.GetFoldexIndex(SOUNDS_NOT_LEVITATION);
        }
        if (soundRunner == -2)
        {
            soundRunner = soundsPlayer.GetFoldexIndex(SOUNDS_JUMPON_RUNNER);
        }
        if (soundStick == -2)
        {
            soundStick = soundsPlayer.GetFoldexIndex(SOUNDS_JUMPON_STICK);
        }
        if (soundFallInHole == -2)
        {
            soundFallInHole = soundsPlayer.GetFoldexIndex(SOUNDS_FALL_IN_HOLE);
        }
        if (soundJumpHard == -2)
        {
            soundJumpHard = soundsPlayer.GetFoldexIndex(SOUNDS_JUMP_HARD);
        }

        currentEmotion = PlayerEmotions.HAPPY;
    }

    public static PlayerEmotions LastEmotion
    {
        get
        {
            return currentEmotion;
        }
    }

    public void Created()
    {
    }

    public void Run()
    {

    }

    /// <summary>
    /// Handles three cases in order: a ride continued from the bull, a jump from the ground, and a
    /// jump off something in flight. Only the last case updates the jump-on flags.
    /// </summary>
    public void Jump()
    {
        if (PlayerBullRider.ContinueFlyWithBull)
        {
            // Stops the reply source and plays the second jump variant at full volume, then
            // returns before the flight logic.
            PlayerSourcesStorage.Instance.AudioSourceReplic.Stop();
            soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceJump, soundJumpVariantTwo, QueueType.NotEnqueue);
            PlayerSourcesStorage.Instance.AudioSourceJump.volume = 1.0f;
            return;
        }
        if (!player.IsFly())
        {
			// Random.Range with ints excludes 10, so values 0 to 5 out of 0 to 9 give variant one
			// at 0.7 volume 60% of the time, and variant two at 1.0 otherwise.
			bool	snd_1	= UnityEngine.Random.Range(0, 10) < 6;
            soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceJump, snd_1 ? soundJumpVariantOne : soundJumpVariantTwo, QueueType.NotEnqueue);
			PlayerSourcesStorage.Instance.AudioSourceJump.volume = snd_1 ? 0.7f : 1.0f;
            return;
        }

        // Consumes the flag set by a barrier landing; this jump stays silent and leaves the
        // jump-on flags as they are.
        if (jumpOnBarrier)
        {
            jumpOnBarrier = false;
            return;
        }
        
        if(needBdun)
        {
            soundsPlayer.PlayFolder (PlayerSourcesStorage.Instance.AudioSourceJump, soundJumpOnSheepFallen, QueueType.NotEnqueueForce);
			needBdun	= false;
        }
        else
        {
		    soundsPlayer.PlayClip(PlayerSourcesStorage.Instance.AudioSourceJump, SoundsManager.Instance["Hero/Jump/hero_jump_on_support"], QueueType.NotEnqueueForce);
        }
		PlayerSourcesStorage.Instance.AudioSourceJump.volume = 0.7f;

        // Trace: a 20% line sets wasJumpOn. This jump then sets needJumpOn false and clears
        // wasJumpOn, so any jump-down collision before the following jump skips the chance. That
        // following jump sets needJumpOn true again.
        if (wasJumpOn)
        {
            needJumpOn = false;
            wasJumpOn = false;
        }
        else
        {
            needJumpOn = true;
        }
    }

    public void Die()
    {
        
    }

	public void DieOf(PlayObject killer)
	{

	}

    public void LandGround()
    {
        soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceLand, soundLand, QueueType.NotEnqueueForce);
    }

    public void Levitation()
    {
        
    }

    public void InHole()
    {

    }

    /// <summary>
    /// isJumpDown selects the landing-on-top handling; any other contact only plays the no-death
    /// sound while invulnerable.
    /// </summary>
    public void CollisionWith(string tag, bool isJumpDown)
    {
        if (isJumpDown == true)
        {
            switch (tag)
            {
                case ("Barrier"):
                    if (player.IsInvulnerable() == true)
                    {
                        soundsPlayer.PlayFolder(
                            PlayerSourcesStorage.Instance.AudioSourceCollision,
                            soundCollisionNoDeath,
                            QueueType.NotEnqueue
                        );
                    }
                    // Set whether or not the player is invulnerable, so the next in-flight Jump is
                    // silent.
                    jumpOnBarrier = true;
                    break;
                case ("Sheep"):
                    break;
                case ("Hole"):
                    soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, soundCollisionNoDeath, QueueType.NotEnqueueForce);
                    break;

                // Any other tag may play a line. If the throttle has run out, it resets and picks
                // a new interval; otherwise the 20% jump-on chance is tried.
                default:
                    int sound = -1;

                    if (replicLastTime >= replicTimeInterval)
                    {
                        replicLastTime = 0f;
                        replicTimeInterval = UnityEngine.Random.Range(15f, 25f);

                        // While the Germes state is CatchFly, the throttle is still reset but no
                        // line plays.
                        if(Cmp_GermesControl.State == GermesState.CatchFly)
                        {
                            sound = -1;
                        }
                        else
                        {
                            // Emotions not listed leave sound at -1, so nothing plays. SCARY and
                            // HYSTERIC pick between two folders with Random.Range(0, 2), which
                            // returns 0 or 1.
                            switch (currentEmotion)
                            {
                                case (PlayerEmotions.HAPPY):
									sound = soundJumpOn;
	                            break;

                                case (PlayerEmotions.SUSPICIOUS):
                                    sound = soundJumpOnSuspicios;
                                    break;

                                case (PlayerEmotions.SCARY):
                                    sound = Random.Range(0, 2) == 0 ? soundJumpOnSuspicios : soundJumpOnScary;
                                    break;

                                case (PlayerEmotions.HYSTERIC):
                                    sound = Random.Range(0, 2) == 0 ? soundJumpOnScary : soundJumpOnHysteric;
                                    break;
                            }
                        }

                        if (sound != -1)
                        {
                            soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, sound, QueueType.NotEnqueue);
                        }
                    }
                    else
                    {
                        if (needJumpOn == true)
                        {
                            // Random.Range with floats includes both ends, so values up to 0.2
                            // give about a one-in-five chance. This line plays on the say source,
                            // not the reply source, and does not reset the throttle.
                            if (Random.Range(0f, 1f) <= 0.2f)
                            {
                                sound = soundJumpOn;
                                soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceSay, sound, QueueType.NotEnqueue);
                                PlayerSourcesStorage.Instance.AudioSourceSay.volume = 1f;
                                wasJumpOn = true;
                            }
                        }
                    }
                    break;
            }

            // A second switch that runs for every jump-down tag, including Barrier and Hole. Here
            // -2 means no fight sound, and TearedHead falls through to the runner sound.
            int soundFigth = -2;
            switch (tag)
            {
                case "TearedHead":
                case "Runner": soundFigth = soundRunner;
                    break;
                case "PowerLifterStick": soundFigth = soundStick;
                    break;
            }
            if (soundFigth != -2)
            {
                SoundsPlayer.Instance.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceEffect, soundFigth, QueueType.NotEnqueueForce);
                PlayerSourcesStorage.Instance.AudioSourceEffect.volume = 1f;
            }
        }
        else
        {
            if (player.IsInvulnerable() == true)
            {
                soundsPlayer.PlayFolder(
                    PlayerSourcesStorage.Instance.AudioSourceCollision,
                    soundCollisionNoDeath,
                    QueueType.NotEnqueue
                    );
            }
        }
    }

    /// <summary>
    /// Erases both step queues with stopPlaying false, then plays a random clip from the left or
    /// right folder with pitch set to Time.timeScale, so slowed time lowers the pitch.
    /// </summary>
    public void PlayRunSounds(bool left)
    {
        soundsPlayer.EraseQueue(PlayerSourcesStorage.Instance.AudioSourceStepLeft, false);
        soundsPlayer.EraseQueue(PlayerSourcesStorage.Instance.AudioSourceStepRight, false);
        if (left)
        {
            PlayerSourcesStorage.Instance.AudioSourceStepLeft.clip = SoundsManager.Instance.GetRandomClipFromFolder(soundStepLeft);
            PlayerSourcesStorage.Instance.AudioSourceStepLeft.pitch = Time.timeScale;
            PlayerSourcesStorage.Instance.AudioSourceStepLeft.Play();
            PlayerSourcesStorage.Instance.AudioSourceStepLeft.volume = 1f;
        }
        else
        {
            PlayerSourcesStorage.Instance.AudioSourceStepRight.clip = SoundsManager.Instance.GetRandomClipFromFolder(soundStepRight);
            PlayerSourcesStorage.Instance.AudioSourceStepRight.pitch = Time.timeScale;
            PlayerSourcesStorage.Instance.AudioSourceStepRight.Play();
            PlayerSourcesStorage.Instance.AudioSourceStepRight.volume = 1f;
        }
    }

    public void Invulnerable(float time)
    {
        
    }

    public void JumpOnSheepFlyGround()
    {
		// Only arms needBdun; the sound itself comes from the next in-flight Jump.
		needBdun	= true;
    }

    public void StopReplic()
    {
        // The reply queue is erased and stopped only while the reply source is playing.
        if (PlayerSourcesStorage.Instance.AudioSourceReplic.isPlaying)
        {
            SoundsPlayer.Instance.EraseQueue(
                PlayerSourcesStorage.Instance.AudioSourceReplic,
                stopPlaying: true
                );
        }
    }

    public void PlayerEvent(EPlayerEvent plEvent, object obj)
    {
        switch (plEvent)
        {
            // LevitationStart plays only while the cloak is not lost, and it rearms the no-cloak
            // line.
            case (EPlayerEvent.LevitationStart):
                if(PlayerCloakLife.CloakLost == false)
                {
                    soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceLevitation, soundLevitation, QueueType.NotEnqueue);
                    needCantLevitate = true;
                }
                break;
            case (EPlayerEvent.LevitationNoCloak):
                // Plays the no-cloak line once, then stays quiet until LevitationStart sets
                // needCantLevitate again.
                if (needCantLevitate == true)
                {
                    needCantLevitate = false;
                    soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, soundNotLevitation, QueueType.NotEnqueueForce);
                }
                break;
            case (EPlayerEvent.JumpHard):
                // A hard-jump line needs a changed sheepocabra count, a night sky and an expired
                // throttle. It resets replicLastTime but keeps the current interval, and it is
                // enqueued rather than forced.
                if (lastSheepocabraCount != SheepocabraOnHeadController.Instance.CountOfLive
                    && BackgroundController.Instance.CurrentNychthemeron() == SkyState.Night
                    && replicLastTime >= replicTimeInterval)
                {
                    replicLastTime = 0f;
                    soundsPlayer.PlayFolder(PlayerSourcesStorage.Instance.AudioSourceReplic, soundJumpHard, QueueType.Enqueue);
                    lastSheepocabraCount = SheepocabraOnHeadController.Instance.CountOfLive;
                }
                break;
        }
    }

    void Update()
    {
        // Advances the shared line throttle every frame, and fills in player if it is still null.
        replicLastTime += Time.deltaTime;
		if (player == null)
        {
            player = this.playObject as Player;
        }
    }

    public void EmotionEvent(PlayerEmotions emotion, object obj)
    {
        // Only stores the emotion; it takes effect at the next throttled jump-on line.
        currentEmotion = emotion;
    }
}
