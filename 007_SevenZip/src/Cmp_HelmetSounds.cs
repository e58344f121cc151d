/*
 * Plays a helmet landing sound through its own AudioSource whenever the owning Helmet reports a
 * ground landing. Update keeps the time since the last sound, which must pass half a second before
 * the next one, and a counter caps how many play between initializations.
 */
using UnityEngine;

public class Cmp_HelmetSounds : ComponentBase, IHelmet {
	// Fields
	const string SOUNDS_HELMET = "Helmet";

	AudioSource source;
	int soundsCount = 0;
	/// <summary>
	/// Shared by all instances; -2 means the folder lookup has not run yet, so the lookup runs once
	/// and is reused.
	/// </summary>
	static int helmetIndex = -2;
	float interval = 0.5f;
	float lastPlay = 0.5f;

	// Methods
	public override void Initialize (bool firstInit)
	{
		soundsCount = 0;
		if (firstInit == true) {
			return;
		}
		gameObject.GetComponent<Helmet>().AddListener (this);
		if (helmetIndex == -2) {
			helmetIndex = SoundsManager.Instance.GetFolderIndex(SOUNDS_HELMET);
		}
		source = gameObject.AddComponent<AudioSource>();
	}

	public void LandGround ()
	{
		// The counter passes at 0 through 15 and reaches 16 at most, after which every landing is
		// ignored until the next Initialize.
		if (soundsCount > 15)
		{
			return;
		}
		if (lastPlay > interval)
		{
		SoundsPlayer.Instance.PlayFolder (source, helmetIndex, QueueType.NotEnqueueForce);
			lastPlay = 0;
			soundsCount ++;
		}
	}

	public void OnStayGround ()
	{

	}

	void Update ()
	{
		lastPlay += Time.deltaTime;
	}
}
