using UnityEngine;

/// <summary>
/// Holds one AudioSource per sound of the Hermes battle on this GameObject, so the lightning, the
/// voices, the countdown and the sheep can play over one another.
/// </summary>
public class HermesSourcesStorage : MonoBehaviour {
	static HermesSourcesStorage instance;
	
	public static HermesSourcesStorage Instance {
		get { return instance; }
	}
	
	private AudioSource lightning;
	public AudioSource Lightning {
		get { return lightning; }
	}
	/// <summary>
	/// A second lightning channel, used while the first one is still playing.
	/// </summary>
	private AudioSource lightning_2;
	public AudioSource Lightning_2 {
		get { return lightning_2; }
	}
	private AudioSource hermes;
	public AudioSource Hermes {
		get { return hermes; }
	}
	private AudioSource hero;
	public AudioSource Hero {
		get { return hero; }
	}
	private AudioSource countDown;
	public AudioSource CountDown {
		get { return countDown; }
	}
	private AudioSource game;
	public AudioSource Game {
		get { return game; }
	}
	private AudioSource sheep;
	public AudioSource Sheep {
		get { return sheep; }
	}
	private AudioSource sheepShow;
	public AudioSource SheepShow {
		get { return sheepShow; }
	}
	private AudioSource sheepHide;
	public AudioSource SheepHide {
		get { return sheepHide; }
	}
	private AudioSource ui;
	public AudioSource UI {
		get { return ui; }
	}
	
	void Awake () {
		lightning = base.gameObject.AddComponent<AudioSource>();
		lightning_2 = base.gameObject.AddComponent<AudioSource>();
		hermes = base.gameObject.AddComponent<AudioSource>();
		hero = base.gameObject.AddComponent<AudioSource>();
		countDown = base.gameObject.AddComponent<AudioSource>();
		game = base.gameObject.AddComponent<AudioSource>();
		sheep = base.gameObject.AddComponent<AudioSource>();
		sheepShow = base.gameObject.AddComponent<AudioSource>();
		sheepHide = base.gameObject.AddComponent<AudioSource>();
		ui = base.gameObject.AddComponent<AudioSource>();
		// Assigned after all sources are created, so a non-null Instance always has its sources
		// filled in.
		instance = this;
	}
}
