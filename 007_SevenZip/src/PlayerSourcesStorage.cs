/*
 * Holds the AudioSource components for the player's sounds, one per kind of sound, exposed through
 * read-only properties and a static Instance. Awake adds all twelve sources to this GameObject and
 * only then assigns instance. It sets no clips or playback settings.
 */
using UnityEngine;

public class PlayerSourcesStorage : MonoBehaviour {
	/// <summary>
	/// Null until Awake has run; if several of these components exist, Instance returns the one
	/// that woke last.
	/// </summary>
	static PlayerSourcesStorage instance;
	
	public static PlayerSourcesStorage Instance {
		get { return instance; }
	}
		
	private AudioSource audioSourceSay;
	public AudioSource AudioSourceSay {
		get { return audioSourceSay; }
	}
	
	private AudioSource audioSourceRevival;
	public AudioSource AudioSourceRevival {
		get { return audioSourceRevival; }
	}
	private AudioSource audioSourceJump;
	public AudioSource AudioSourceJump {
		get { return audioSourceJump; }
	}
	private AudioSource audioSourceLand;
	public AudioSource AudioSourceLand {
		get { return audioSourceLand; }
	}
	private AudioSource audioSourceStepLeft;
	public AudioSource AudioSourceStepLeft {
		get { return audioSourceStepLeft; }
	}
	private AudioSource audioSourceStepRight;
	public AudioSource AudioSourceStepRight {
		get { return audioSourceStepRight; }
	}
	private AudioSource audioSourceLevitation;
	public AudioSource AudioSourceLevitation {
		get { return audioSourceLevitation; }
	}
	private AudioSource audioSourceCollision;
	public AudioSource AudioSourceCollision {
		get { return audioSourceCollision; }
	}
	private AudioSource audioSourceReplic;
	public AudioSource AudioSourceReplic {
		get { return audioSourceReplic; }
	}
	private AudioSource audioSourceCloak;
	public AudioSource AudioSourceCloak {
		get { return audioSourceCloak; }
	}
	private AudioSource audioSourceEffect;
	public AudioSource AudioSourceEffect {
		get { return audioSourceEffect; }
	}
	private AudioSource audioSourceLavaPffffff;
	public AudioSource AudioSourceLavaPffffff {
		get { return audioSourceLavaPffffff; }
	}
	
	/// <summary>
	/// Each property returns null until this runs, because the fields start unset.
	/// </summary>
	void Awake () {
		audioSourceSay = base.gameObject.AddComponent<AudioSource>();
		audioSourceJump = base.gameObject.AddComponent<AudioSource>();
		audioSourceLand = base.gameObject.AddComponent<AudioSource>();
		audioSourceStepLeft = base.gameObject.AddComponent<AudioSource>();
		audioSourceStepRight = base.gameObject.AddComponent<AudioSource>();
		audioSourceLevitation = base.gameObject.AddComponent<AudioSource>();
		audioSourceCollision = base.gameObject.AddComponent<AudioSource>();
		audioSourceReplic = base.gameObject.AddComponent<AudioSource>();
		audioSourceCloak = base.gameObject.AddComponent<AudioSource>();
		audioSourceEffect = base.gameObject.AddComponent<AudioSource>();
		audioSourceRevival = base.gameObject.AddComponent<AudioSource>();
		audioSourceLavaPffffff = base.gameObject.AddComponent<AudioSource>();
		// Assigned only after the sources are created, so Instance never exposes a component with
		// unfilled fields.
		instance = this;
	}
}
