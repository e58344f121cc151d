/*
 * Plays the runner's fall sound when the runner reports FallOnGround. Initialize caches the sound
 * player, picks an audio source and registers the component as a listener.
 */
using UnityEngine;

public class Cmp_RunnerSounds : ComponentBase, IRunner
{
private const string SOUNDS_RUNNER_FALL = "Objects/Runner/Fall";
/// <summary>
/// -2 marks the folder index as not yet looked up; the field is static, so the lookup happens once
/// for all runners.
/// </summary>
private static int  soundRunnerFall     = -2;

	private AudioSource     sourceFall;
	private SoundsPlayer    player;
	private Runner          runner;

//debug runners replics
public static string lastReplicName = string.Empty;

	private void FindAudioSources()
	{
		var sources = GetComponents<AudioSource>();
		var go = gameObject;

		// The first existing AudioSource is reused when there is one; only with none (toCreate 2)
		// is a new one added.
		int toCreate = sources == null ? 2 : 2 - Mathf.Min(2, sources.Length);

		switch (toCreate)
		{
			case 0:
					sourceFall = sources[0];
					break;
			case 1:
					sourceFall = sources[0];
					break;
			default:
					sourceFall = go.AddComponent<AudioSource>();
					break;
		}
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
				player = SoundsPlayer.Instance;
				runner = playObject as Runner;

				FindAudioSources();

				if(soundRunnerFall == -2)
					soundRunnerFall = player.GetFoldexIndex(SOUNDS_RUNNER_FALL);
		}

		runner.AddListener(this);
	}

	public void Run()
	{

	}

	public void Jump()
	{

	}

	public void Die()
	{

	}

	public void LandGround()
	{

	}

	public void FallOnGround()
	{
		player.PlayFolder(sourceFall, soundRunnerFall , QueueType.NotEnqueueForce);
	}
}
