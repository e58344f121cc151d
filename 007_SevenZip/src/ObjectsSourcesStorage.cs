/*
 * Gives the game one shared set of AudioSource components for world events. Awake stores the
 * component in a static field read through Instance and adds every source to its own GameObject.
 * The getters only hand the sources out, and Awake sets no clips or playback settings. Coins use a
 * pool of fifteen sources handed out in turn, so coin sounds that overlap can each play on a
 * separate source.
 */
using UnityEngine;

public class ObjectsSourcesStorage : MonoBehaviour {
	/// <summary>
	/// Null until Awake runs; a later instance's Awake overwrites it.
	/// </summary>
	static ObjectsSourcesStorage instance;
	
	public static ObjectsSourcesStorage Instance {
		get { return instance; }
	}
	
	private AudioSource audioSourceBullMoo;
	public AudioSource AudioSourceBullMoo {
		get { return audioSourceBullMoo; }
	}
	private AudioSource audioSourceDayNight;
	public AudioSource AudioSourceDayNight {
		get { return audioSourceDayNight; }
	}
	
	private AudioSource audioSourceBullLaunch;
	public AudioSource AudioSourceBullLaunch {
		get { return audioSourceBullLaunch; }
	}
	
	private AudioSource audioSourceBullMan;
	public AudioSource AudioSourceBullMan {
		get { return audioSourceBullMan; }
	}
	
	/// <summary>
	/// Round-robin pool; audioSourceCoinIndex is the next source to hand out.
	/// </summary>
	private AudioSource[] audioSourceCoin;
	private int audioSourceCoinIndex = 0;
	public AudioSource AudioSourceCoin {
		get {
			// Each read advances the index and wraps at the array length: with 15 sources, a read
			// at index 14 returns the last source and resets the index to 0. The array exists only
			// after Awake, so a read before then throws.
			AudioSource curr = audioSourceCoin[audioSourceCoinIndex];
			audioSourceCoinIndex = audioSourceCoinIndex + 1 == audioSourceCoin.Length ? 0 : audioSourceCoinIndex + 1;
			return curr;
		}
	}	
	
	private AudioSource audioSourceCombo;
	public AudioSource AudioSourceCombo {
		get { return audioSourceCombo; }
	}
	private AudioSource audioSourceCombo9;
	public AudioSource AudioSourceCombo9 {
		get { return audioSourceCombo9; }
	}
	private AudioSource audioSourceCombo10;
	public AudioSource AudioSourceCombo10 {
		get { return audioSourceCombo10; }
	}
	private AudioSource audioSourceSheepRide;
	public AudioSource AudioSourceSheepRide {
		get { return audioSourceSheepRide; }
	}
	private AudioSource audioSourceTimer;
	public AudioSource AudioSourceTimer {
		get { return audioSourceTimer; }
	}
	private AudioSource audioSourceStadium;
	public AudioSource AudioSourceStadium {
		get { return audioSourceStadium; }
	}
	private AudioSource audioSourceApplause;
	public AudioSource AudioSourceApplause {
		get { return audioSourceApplause; }
	}
	private AudioSource audioSourceSheepFall;
	public AudioSource AudioSourceSheepFall {
		get { return audioSourceSheepFall; }
	}
	private AudioSource audioSourceHermes;
	/// <summary>
	/// This property and AudioSourceHermes return the same source, so sounds played through either
	/// one share a single component.
	/// </summary>
	public AudioSource AudioSourceSheepHermes {
		get { return audioSourceHermes; }
	}
	public AudioSource AudioSourceHermes {
		get { return audioSourceHermes; }
	}
	private AudioSource audioSourceStatue;
	public AudioSource AudioSourceStatue {
		get { return audioSourceStatue; }
	}
	private AudioSource audioSourceBagBang;
	public AudioSource AudioSourceBagBang {
		get { return audioSourceBagBang; }
	}
	private AudioSource audioSourceConfeti;
	public AudioSource AudioSourceConfeti {
		get { return audioSourceConfeti; }
	}
	private AudioSource audioSourceSpecialBonus;
	public AudioSource AudioSourceSpecialBonus {
		get { return audioSourceSpecialBonus; }
	}
	private AudioSource audioSourceSpecialBonusGet;
	public AudioSource AudioSourceSpecialBonusGet {
		get { return audioSourceSpecialBonusGet; }
	}
	
	/// <summary>
	/// Assigns instance first, then adds 15 pooled coin sources and 18 single sources to this
	/// GameObject.
	/// </summary>
	void Awake() {
		instance = this;
		
		GameObject gameObject = base.gameObject;
		
		audioSourceCoin = new AudioSource[15];
		for (int index = 0; index < audioSourceCoin.Length; index++) {
	    	audioSourceCoin[index] = gameObject.AddComponent<AudioSource>();
	    }
		
		audioSourceBullMoo = gameObject.AddComponent<AudioSource>();
		
		audioSourceSheepRide = gameObject.AddComponent<AudioSource>();
		
		audioSourceBullLaunch = gameObject.AddComponent<AudioSource>();
		
		audioSourceBullMan = gameObject.AddComponent<AudioSource>();
		
		audioSourceCombo = gameObject.AddComponent<AudioSource>();
		audioSourceCombo9 = gameObject.AddComponent<AudioSource>();
		audioSourceCombo10 = gameObject.AddComponent<AudioSource>();
		
		audioSourceTimer = gameObject.AddComponent<AudioSource>();		
		
		audioSourceStadium = gameObject.AddComponent<AudioSource>();		
		
		audioSourceApplause = gameObject.AddComponent<AudioSource>();
		
		audioSourceSheepFall = gameObject.AddComponent<AudioSource>();
		
		audioSourceHermes = gameObject.AddComponent<AudioSource>();
		
		audioSourceStatue = gameObject.AddComponent<AudioSource>();
		
		audioSourceBagBang = gameObject.AddComponent<AudioSource>();
		
		audioSourceConfeti = gameObject.AddComponent<AudioSource>();
		
		audioSourceDayNight = gameObject.AddComponent<AudioSource>();
		
		audioSourceSpecialBonus = gameObject.AddComponent<AudioSource>();
		
		audioSourceSpecialBonusGet = gameObject.AddComponent<AudioSource>();
	}
}
