/*
 * Plays clips on given AudioSources through per-source queues that Update drains each frame. Each
 * source sits in at most one of two maps: queues, for clips played once in order, or loopQueues,
 * for clips played in rotation. Adding a source to one map removes it from the other. Clips come
 * from SoundsManager by full name or at random from a folder; UpdateIndexes maps folder names to
 * indexes and is run again by SoundsManager after bundle clips are appended. During gameplay, a
 * clip farther than maxSoundsXDistance along x from the player is not started, and nearer ones get
 * quieter with distance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Класс управления воспроизведением звуков 
/// </summary>
public class SoundsPlayer : MonoBehaviour
{
	private static SoundsPlayer instance;
	
	/// <summary>
	/// Maps folder names to SoundsManager indexes. It is null until OnAwake runs, and Update and
	/// the lookups treat null as a sign to initialize.
	/// </summary>
	private Dictionary<string, int> foldersIndex;
	private Dictionary<AudioSource, SoundsQueue<AudioClip>> queues;
	private Dictionary<AudioSource, SoundsQueue<AudioClip>> loopQueues;
	private SoundsManager manager;
	private bool soundsOn;
	private float volume;
	
	/// <summary>
	/// Horizontal distance beyond which Play skips a clip; GetDistanceVolume reaches 0 at this
	/// distance.
	/// </summary>
	[SerializeField]
	private float maxSoundsXDistance = 35.0f;
	
	/// <summary>
	/// Возвращает экземпляр данного класса
	/// </summary>
	public static SoundsPlayer Instance
	{
		get
		{
			// Falls back to a scene search when accessed before OnAwake has set the field.
			if (instance == null)
			{
				instance = (SoundsPlayer)FindObjectOfType(typeof(SoundsPlayer));
			}
			return instance;
		}
	}
	
	/// <summary>
	/// Включить/выключить звук в игре
	/// </summary>
	public bool SoundsOn
	{
		get
		{
			return this.soundsOn;
		}
		set
		{
			this.soundsOn = value;
	        // Turning sound off mutes through AudioListener.volume rather than stopping sources,
	        // and turning it on restores the stored volume.
	        AudioListener.volume = (value == true) ? this.volume : 0.0f;
			PlayerPrefs.SetInt("SoundsOn", (this.soundsOn == true) ? 1 : 0);
		}
	}
	
	/// <summary>
	/// Очистить очередь проигрывания для указанного AudioSource
	/// </summary>
	/// <param name="source"> Целевой источник звука </param>
	/// <param name="stopPlaying"> Остановить воспроизведение для указанного источника звука </param>
	public void EraseQueue(AudioSource source, bool stopPlaying = false)
	{
		// The queues are cleared but stay in their maps. stopPlaying also cuts off the clip that
		// is already playing.
		if (this.queues.ContainsKey(source) == true)
		{
			this.queues[source].Clear();
		}
		if (this.loopQueues.ContainsKey(source) == true)
		{
			this.loopQueues[source].Clear();
		}
		if (stopPlaying == true)
		{
			source.Stop();
		}
	}
	
	/// <summary>
	/// Проиграть аудиоклип по имени
	/// </summary>
	/// <param name="audioClipName"> Полный путь к файлу относительно папки _sounds</param>
	public void PlayClip(AudioSource source, string audioClipName, QueueType queueType = QueueType.NotEnqueueForce)
	{
		// An unknown name yields null from the manager indexer, so nothing is queued.
		AudioClip clip = manager[audioClipName];
		if (clip != null)
		{
			QueueManage(source, clip, queueType);
		}
	}

	/// <summary>
	/// Проиграть аудиоклип
	/// </summary>
	/// <param name="clip"> Аудиоклип для проигрывания</param>
	public void PlayClip(AudioSource source, AudioClip clip, QueueType queueType = QueueType.NotEnqueueForce)
	{
		if (clip != null)
		{
			QueueManage(source, clip, queueType);
		}
	}
	
	/// <summary>
	/// Проиграть случайный звук из указанной папки
	/// </summary>
	/// <param name="folderName"> Полный путь к папке с файлами относительно папки _sounds</param>
	[System.Obsolete("Use PlayFolder(int folderIndex)")]
	public void PlayFolder(AudioSource source, string folderName, QueueType queueType = QueueType.NotEnqueueForce)
	{
		if (source == null)
		{
			return;
		}
		int index;

		try
		{
			// A missing name, or a map that is still null, throws; the catch makes the call do
			// nothing.
			index = foldersIndex[folderName];
		}
		catch
		{
			return;
		}

		PlayFolder(source, index, queueType);
	}

	public void PlayFolder(AudioSource source, int folderIndex, QueueType queueType = QueueType.NotEnqueueForce)
	{
		// With more than one file, draws repeat until the clip differs from the one on the source,
		// so the same sample does not play twice in a row. With one file the loop is skipped,
		// since it could never end.
		bool randomFile = manager.GetFilesCountInFolder(folderIndex) > 1;
		AudioClip clip = manager.GetRandomClipFromFolder(folderIndex);
		
		if (source == null)
		{
			return;
		}
		if (source.clip != null)
		{
			while (clip == source.clip && randomFile)
			{
				clip = manager.GetRandomClipFromFolder(folderIndex);
			}
		}
		if (clip != null)
		{
			QueueManage(source, clip, queueType);
		}
	}

	public int GetFoldexIndex(string folderName)
	{
		try
		{
			// Initializes on demand when called before setup.
			if (this.foldersIndex == null)
			{
				OnAwake();
			}
			return foldersIndex[folderName];
		}
		catch
		{
			return -1;
		}		
	}
	
	/// <summary>
	/// Добавить случайный звук из папки в очередь зацикленных звуков
	/// </summary>
	/// <param name="folderName"> Полный путь к папке с файлами относительно папки _sounds</param>
	public void AddLoopQueue(AudioSource source, string folderName)
	{
		int index;
		
		if (source == null)
		{
			return;
		}
		try
		{
			if (this.foldersIndex == null)
			{
				OnAwake();
			}
			index = foldersIndex[folderName];
		}
		catch (Exception)
		{
			return;
		}

		bool randomFile = manager.GetFilesCountInFolder(index) > 1;
		AudioClip clip = manager.GetRandomClipFromFolder(index);
		while (clip == source.clip && randomFile)
		{
			clip = manager.GetRandomClipFromFolder(index);
		}
		if (clip != null)
		{
			if (this.loopQueues.ContainsKey(source) == false)
			{
				this.loopQueues.Add(source, new SoundsQueue<AudioClip>());
			}
			// The source moves from the one-shot map to the loop map, which drops its pending
			// one-shot clips.
			if (this.queues.ContainsKey(source) == true)
			{
				this.queues.Remove(source);
			}
			this.loopQueues[source].Enqueue(clip);
		}
	}
	
	/// <summary>
	/// Громкость воспроизведения
	/// </summary>
	public float Volume
	{
		get
		{
			return this.volume;
		}
		set
		{
			// The value is stored and saved even while sound is off, so turning sound on later
			// applies it.
			volume = value;
			PlayerPrefs.SetFloat("SoundsVolume", value);
			if (this.soundsOn == true)
			{
				AudioListener.volume = value;
			}
		}
	}	
	
	public void SetDistanceVolume(AudioSource source, float addVolume)
	{
		// The linear distance volume is squared for a steeper fall-off, and the sum is capped at
		// 1. With the default 35, a source 17.5 away gets a base of 0.5, squared to 0.25, and an
		// addVolume of 0.1 gives 0.35.
		float volume = GetDistanceVolume(source);
		source.volume = MathUtil.Min(1, volume*volume + addVolume);
	}

	private void QueueManage(AudioSource source, AudioClip clip, QueueType queueType)
	{
		// Every queue type makes sure a one-shot queue exists and drops any loop queue, even the
		// NotEnqueue types that play directly.
		if (this.queues.ContainsKey(source) == false)
		{
			this.queues.Add(source, new SoundsQueue<AudioClip>());
		}
		if (this.loopQueues.ContainsKey(source) == true)
		{
			this.loopQueues.Remove(source);
		}
		switch (queueType)
		{
			case QueueType.Enqueue:
				this.queues[source].Enqueue(clip);
				break;
			case QueueType.EnqueueFirst:
				this.queues[source].InsertFirst(clip);
				break;
			case QueueType.EnqueueFirstForce:
				// Stopping the source lets the next Update start the clip that was just put at the
				// front.
				this.queues[source].InsertFirst(clip);
				source.Stop();
				break;
			case QueueType.EraseEnqueue:
				// EraseQueue clears the queue rather than removing it, so the queue indexed next
				// still exists.
				EraseQueue(source);
				this.queues[source].Enqueue(clip);
				break;
			case QueueType.EraseEnqueueForce:
				EraseQueue(source);
				this.queues[source].Enqueue(clip);
				source.Stop();
				break;
			case QueueType.NotEnqueue:
				// Plays only if the source is free; otherwise the clip is dropped, not queued.
				Play(source, clip);
				break;
			case QueueType.NotEnqueueForce:
				source.Stop();
				Play(source, clip);
				break;
		}
	}

	private void Play(AudioSource source, AudioClip clip)
	{
		// A dequeued clip skipped here is not put back in its queue.
		if (source == null || !source.gameObject.active)
		{
			return;
		}	
		if (this.NeedDistanceControl)
		{
			if (MathUtil.Abs(GameInfo.GetInstance().Player.PlayTransform.position.x - source.gameObject.transform.position.x) > this.maxSoundsXDistance)
			{
				return;
			}
		}
		// Starts a clip only on a free source, or on one stalled at pitch 0 while game time runs.
		// Pitch follows Time.timeScale, so sounds slow with the game, and a clip started while
		// timeScale is 0 gets pitch 0 and can be replaced once time runs again.
		if (source.isPlaying == false || (source.pitch == 0.0f && Time.timeScale != 0.0f))
		{
			source.clip = clip;
			source.loop = false;
			source.playOnAwake = false;
			source.volume = this.GetDistanceVolume(source);
			source.pitch = Time.timeScale;
			source.Play();
		}
	}

	private bool NeedDistanceControl
	{
		get
		{
			// Distance rules apply only in the game scene, while the survival state is Play and a
			// player exists.
			return Application.loadedLevelName == "DefaultScene" && MainThread.GetInstance() != null && GameInfo.GetInstance().Player != null && MainThread.GetInstance().SurvivalGameState == MainThread.SurvivalGameStates.Play;
		}
	}

	private float GetDistanceVolume(AudioSource source)
	{
		float volume = 1;
		if (this.NeedDistanceControl)
		{
			// Linear fall-off along x: with the default 35, a source 7 away gives 1 - 0.2 = 0.8,
			// and at 35 the volume reaches 0.
			volume -= MathUtil.Abs(GameInfo.GetInstance().Player.PlayTransform.position.x - source.gameObject.transform.position.x) / this.maxSoundsXDistance;
		}
		return volume;
	}
	
	private void Play(AudioSource source, SoundsQueue<AudioClip> queue)
	{
		// Dequeues only when the source is free, so queued clips play one after another.
		if (queue.Count > 0)
		{
			if (source.isPlaying == false || (source.pitch == 0.0f && Time.timeScale != 0.0f))
			{
				Play(source, queue.Dequeue());
			}
		}
	}
	
	private void PlayLoop(AudioSource source, SoundsQueue<AudioClip> queue)
	{
		// The clip goes back to the end, which rotates the loop queue. It is rotated even if Play
		// declines to start it.
		if (source.isPlaying == false && queue.Count > 0)
		{
			AudioClip clip = queue.Dequeue();
			Play(source, clip);
			queue.Enqueue(clip);
		}
	}
	
	public void UpdateIndexes()
	{
		// Starts from an empty map each time. Folder names must be unique, since a repeated name
		// makes Add throw.
		this.foldersIndex = new Dictionary<string, int>();
		if (this.manager == null)
		{
			this.manager = SoundsManager.Instance;
		}
		string[] folders = manager.Folders;
		foreach (string folderPath in folders)
		{
			this.foldersIndex.Add(folderPath, manager.GetFolderIndex(folderPath));
		}
	}
	
	private void OnAwake()
	{
		instance = this;
		this.manager = SoundsManager.Instance;
		this.queues = new Dictionary<AudioSource, SoundsQueue<AudioClip>>();
		this.loopQueues = new Dictionary<AudioSource, SoundsQueue<AudioClip>>();
		this.UpdateIndexes();
		// SoundsOn is set while volume is still 0, so AudioListener.volume is briefly 0. Setting
		// Volume to 1.0 next restores it when sound is on and also saves 1.0 over any stored
		// value.
		this.SoundsOn = PlayerPrefs.GetInt("SoundsOn", 1) == 0 ? false : true;
		this.Volume = 1.0f;
	}
	
	private void Update()
	{
		if (this.foldersIndex == null)
		{
			OnAwake();
		}
		foreach (KeyValuePair<AudioSource, SoundsQueue<AudioClip>> pair in this.queues)
		{
			Play(pair.Key, pair.Value);
		}
		foreach (KeyValuePair<AudioSource, SoundsQueue<AudioClip>> pair in this.loopQueues)
		{
			PlayLoop(pair.Key, pair.Value);
		}
	}
	
	private void Awake()
	{
		OnAwake();
	}
}
