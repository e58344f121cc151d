/*
 * Keeps the AudioSource components for interface sounds, all created in Awake on the component's
 * own GameObject: click, revival click, coins, game result and three scroll sources.
 */
using UnityEngine;

public class UISourcesStorage : MonoBehaviour {
	static UISourcesStorage instance;
	
	/// <summary>
	/// Lazy lookup on the first entry of Camera.allCameras, which must not be empty. If that camera
	/// lacks the component, it is added, but the getter does not store the return value. Instead,
	/// instance is filled when the new component's Awake runs, which Unity does during AddComponent
	/// on an active GameObject.
	/// </summary>
	public static UISourcesStorage Instance {
		get {
			if (instance == null) {
				instance = Camera.allCameras[0].gameObject.GetComponent<UISourcesStorage>();

				if (instance == null) {
					Camera.allCameras[0].gameObject.AddComponent<UISourcesStorage>();
				}
			}
			
			return instance;
		}
	}
	
	private AudioSource audioSourceClick;
	public AudioSource AudioSourceClick {
		get { return audioSourceClick; }
	}	
	
	private AudioSource audioSourceGameResult;
	public AudioSource AudioSourceGameResult {
		get { return audioSourceGameResult; }
	}
	
	private AudioSource audioSourceClickRevival;
	public AudioSource AudioSourceClickRevival {
		get { return audioSourceClickRevival; }
	}
	
	private AudioSource audioSourceCoins;
	public AudioSource AudioSourceCoins {
		get { return audioSourceCoins; }
	}
	
	private AudioSource[] audioSourceScrolls;
	/// <summary>
	/// Returns the array itself, not a copy, so callers can replace its entries.
	/// </summary>
	public AudioSource[] AudioSourceScrolls {
		get { return audioSourceScrolls; }
	}
	
	void Awake() {		
		audioSourceClick = gameObject.AddComponent<AudioSource>();		
		
		audioSourceClickRevival = gameObject.AddComponent<AudioSource>();
		
		audioSourceCoins = gameObject.AddComponent<AudioSource>();
		
		audioSourceScrolls = new AudioSource[3];
		audioSourceGameResult = gameObject.AddComponent<AudioSource>();
		for (int index = 0; index < audioSourceScrolls.Length; index++) {
	    	audioSourceScrolls[index] = gameObject.AddComponent<AudioSource>();
	    }
	    
	    instance = this;
	}
}
