using UnityEngine;

/// <summary>
/// The game's music: one clip at a time, loaded from Resources by path and played in a loop on the
/// player's own AudioSource, which stays across scene loads. Music off mutes it without stopping
/// it, so the tracks still follow the game; the choice is saved.
/// </summary>
public class MusicPlayer : MonoBehaviour
{
	private const string PREFS_MUSIC_ON = "MusicOn";

	private static MusicPlayer instance;

	private AudioSource source;
	private bool musicOn;
	private float musicVolume = 1.0f;

	public static MusicPlayer Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("MusicPlayer");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<MusicPlayer>();
			}
			return instance;
		}
	}

	public bool MusicOn
	{
		get { return musicOn; }
		set
		{
			musicOn = value;
			source.mute = !musicOn;
			PlayerPrefsWrapper.SetInt(PREFS_MUSIC_ON, musicOn ? 1 : 0);
		}
	}

	public float MusicVolume
	{
		get { return musicVolume; }
		set
		{
			musicVolume = value;
			source.volume = musicVolume;
		}
	}

	/// <summary>
	/// The playing clip's name, without its folder, e.g. "theme_menu" for "Music/theme_menu".
	/// </summary>
	public string CurrentMusic
	{
		get { return source.clip == null ? string.Empty : source.clip.name; }
	}

	/// <summary>
	/// Seconds the current clip has played.
	/// </summary>
	public float PlayingTime
	{
		get { return source.time; }
	}

	/// <summary>
	/// Plays the clip at the path under Resources from its start, e.g. "Music/theme_menu".
	/// </summary>
	public void StartMusic(string path)
	{
		source.clip = (AudioClip)Resources.Load(path, typeof(AudioClip));
		source.Play();
	}

	private void Awake()
	{
		instance = this;
		source = gameObject.AddComponent<AudioSource>();
		source.playOnAwake = false;
		source.loop = true;
		source.volume = musicVolume;
		musicOn = PlayerPrefsWrapper.GetInt(PREFS_MUSIC_ON, 1) != 0;
		source.mute = !musicOn;
	}
}
