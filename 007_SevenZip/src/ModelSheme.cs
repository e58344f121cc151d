using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The animated model of a character or of a piece of the interface. It plays the clips of the model's Animation by
/// name with its own clock (Time.deltaTime times the clip's speed), tells IAnimEventListener listeners when the clip
/// passes one of its events (times baked into the MdAnimation on the same object) and when the clip ends or loops,
/// and gives access to the model's named nodes. A model without an Animation has no clips and plays nothing.
/// </summary>
public class ModelSheme : ComponentBase {
	
	/// <summary>
	/// Indices of the named nodes that hold the hero's content.
	/// </summary>
	public enum ContentIndices {
		head = 0,
		cloak = 1,
	}
	
	#region Public Method(s)
	/// <summary>
	/// Builds the model from its MdAnimation (if that has one), finds the named nodes and the clips, and plays the
	/// Animation's default clip when it plays automatically. Only the first call does anything.
	/// </summary>
	public void Initialize() {
		if (this.initialized && this.owner == this) {
			return;
		}
		this.Prepare();
		this.initialized = true;
		
		if (this.anim != null && this.anim.clip != null && this.anim.playAutomatically) {
			this.Play(this.anim.clip.name);
		}
	}
	
	public override void Initialize(bool firstInit) {
		this.Initialize();
	}
	
	/// <summary>
	/// Plays the default clip of the Animation from its start.
	/// </summary>
	public void Play() {
		this.Prepare();
		if (this.anim != null && this.anim.clip != null) {
			this.Play(this.anim.clip.name, 0.0f);
		}
	}
	
	/// <summary>
	/// Plays the clip from its start, also when it is the one playing. A name the model has no clip for stops the
	/// model.
	/// </summary>
	public void Play(string animName) {
		this.Play(animName, 0.0f);
	}
	
	/// <summary>
	/// Plays the clip from its start once delay seconds have passed; the clip counts as playing meanwhile.
	/// </summary>
	public void Play(string animName, float delay) {
		this.Prepare();
		++this.playCount;
		this.curClip = this.FindClip(animName);
		this.curTime = 0.0f;
		this.delay = delay;
		this.playing = this.curClip != null;
		
		if (this.playing && delay <= 0.0f) {
			this.anim.Play(animName);
		} else if (this.anim != null) {
			this.anim.Stop();
		}
	}
	
	/// <summary>
	/// Plays the clip only when the model has it; otherwise the current clip goes on.
	/// </summary>
	public void PlayIfAnimationExist(string animName) {
		this.Prepare();
		if (this.FindClip(animName) != null) {
			this.Play(animName);
		}
	}
	
	public bool IsPlaying() {
		return this.playing && this.owner == this;
	}
	
	public bool IsPlaying(string animName) {
		return this.IsPlaying() && this.curClip.name == animName;
	}
	
	/// <summary>
	/// Stops the current clip where it is; its name and time stay readable.
	/// </summary>
	public void CurAnimStop() {
		this.Prepare();
		this.playing = false;
		this.delay = 0.0f;
		if (this.anim != null) {
			this.anim.Stop();
		}
	}
	
	public float GetCurAnimSpeed() {
		this.Prepare();
		return this.curClip != null ? this.curClip.speed : 1.0f;
	}
	
	public void SetCurAnimSpeed(float speed) {
		this.Prepare();
		if (this.curClip != null) {
			this.curClip.speed = speed;
			this.anim[this.curClip.name].speed = speed;
		}
	}
	
	public float GetCurAnimTime() {
		this.Prepare();
		return this.curClip != null ? this.curTime : 0.0f;
	}
	
	public float GetCurAnimLenght() {
		this.Prepare();
		return this.curClip != null ? this.curClip.length : 0.0f;
	}
	
	public string GetCurAnimStateName() {
		this.Prepare();
		return this.curClip != null ? this.curClip.name : string.Empty;
	}
	
	/// <summary>
	/// Calls listener.AnimEvent(evName) each time the clip passes the event's time. An event the model's data does
	/// not have for that clip is never called.
	/// </summary>
	public void AddEvent(string evName, string animName, IAnimEventListener listener) {
		this.Prepare();
		var animEvent = new AnimEventEntry();
		animEvent.clipName = animName;
		animEvent.eventName = evName;
		animEvent.time = this.GetEventTime(evName, animName);
		animEvent.listener = listener;
		
		if (animEvent.time >= 0.0f) {
			this.events.Add(animEvent);
		}
	}
	
	/// <summary>
	/// Calls listener.AnimCycleEvent(animName) each time the clip loops, and when a clip that does not loop ends.
	/// </summary>
	public void AddCycleEvent(string animName, IAnimEventListener listener) {
		this.Prepare();
		var cycleEvent = new AnimEventEntry();
		cycleEvent.clipName = animName;
		cycleEvent.listener = listener;
		this.cycleEvents.Add(cycleEvent);
	}
	
	/// <summary>
	/// The time of the clip's event from the model's MdAnimation, or -1 when it has no such event.
	/// </summary>
	public float GetEventTime(string evName, string animName) {
		this.Prepare();
		if (this.data == null || this.data.GetEventClipName() == null) {
			return -1.0f;
		}
		
		var id = this.data.GetEventId(evName, animName);
		return id < 0 ? -1.0f : this.data.GetEventTime(id);
	}
	
	/// <summary>
	/// The nodes named in objectNames, in that order; a node the model lacks is null.
	/// </summary>
	public Transform[] GetNamedObjects() {
		this.Prepare();
		return this.namedObjects;
	}
	
	public Transform FindNode(string nodeName) {
		return FindNode(nodeName, this.transform);
	}
	
	/// <summary>
	/// The first node of that name under root (root included), searched depth first; null when there is none.
	/// </summary>
	public static Transform FindNode(string nodeName, Transform root) {
		if (root.name == nodeName) {
			return root;
		}
		
		for (int i = 0, imax = root.childCount; i < imax; ++i) {
			var node = FindNode(nodeName, root.GetChild(i));
			if (node != null) {
				return node;
			}
		}
		
		return null;
	}
	
	public void AddObjectToParent(Transform obj) {
		this.AddObjectToParent(obj, 0);
	}
	
	/// <summary>
	/// Hangs obj under the named node of that index (this object when the model lacks the node), keeping obj's
	/// local position, rotation and scale, so that it moves with the node.
	/// </summary>
	public void AddObjectToParent(Transform obj, int index) {
		this.Prepare();
		Transform node = null;
		if (index >= 0 && index < this.namedObjects.Length) {
			node = this.namedObjects[index];
		}
		if (node == null) {
			node = this.transform;
		}
		
		var localPosition = obj.localPosition;
		var localRotation = obj.localRotation;
		var localScale = obj.localScale;
		obj.parent = node;
		obj.localPosition = localPosition;
		obj.localRotation = localRotation;
		obj.localScale = localScale;
	}
	
	public void SetShader(Shader shader) {
		MaterialChanger.SetShader(this.gameObject, shader);
	}
	
	/// <summary>
	/// The clip of the state's name takes the state's speed and, when it is the current clip, its time.
	/// </summary>
	public void SyncWithUnityAnimationState(AnimationState state) {
		this.Prepare();
		var clip = this.FindClip(state.name);
		if (clip == null) {
			return;
		}
		
		clip.speed = state.speed;
		this.anim[clip.name].speed = state.speed;
		if (clip == this.curClip) {
			this.curTime = Mathf.Clamp(state.time, 0.0f, clip.length);
		}
	}
	#endregion
	
	#region Private Method(s)
	private void Awake() {
		this.Initialize();
	}
	
	private void OnDestroy() {
		if (this.builtModel) {
			this.data.InstanceDestroyed();
		}
	}
	
	/// <summary>
	/// Advances the current clip by this frame's time.
	/// </summary>
	private void Update() {
		if (this.IsPlaying()) {
			this.Advance(Time.deltaTime);
		}
	}
	
	/// <summary>
	/// Collects the model's data once per object. A copy made by Instantiate shares the original's fields, so the
	/// data remembers the object it was collected for and is collected again for a copy.
	/// </summary>
	private void Prepare() {
		if (this.owner == this) {
			return;
		}
		this.owner = this;
		this.initialized = false;
		this.builtModel = false;
		this.curClip = null;
		this.playing = false;
		this.events = new List<AnimEventEntry>();
		this.cycleEvents = new List<AnimEventEntry>();
		this.clips = new Dictionary<string, ClipState>();
		
		this.data = this.GetComponent<MdAnimation>();
		if (this.data != null && this.data.GetModel() != null && this.GetComponentInChildren<Animation>() == null) {
			var model = this.data.BuildInstance(this.cullingType).transform;
			model.parent = this.transform;
			model.localPosition = Vector3.zero;
			model.localRotation = Quaternion.identity;
			this.data.IncrementInstanceCounter();
			this.builtModel = true;
		}
		
		this.anim = this.GetComponentInChildren<Animation>();
		if (this.anim != null) {
			this.anim.cullingType = this.cullingType;
			foreach (AnimationState state in this.anim) {
				var clip = new ClipState();
				clip.name = state.name;
				clip.length = state.length;
				// A state left at Default wraps as its clip does, and a clip left at Default as the Animation.
				var wrap = state.wrapMode;
				if (wrap == WrapMode.Default && state.clip != null) {
					wrap = state.clip.wrapMode;
				}
				if (wrap == WrapMode.Default) {
					wrap = this.anim.wrapMode;
				}
				clip.loop = wrap == WrapMode.Loop || wrap == WrapMode.PingPong;
				clip.speed = state.speed;
				this.clips[clip.name] = clip;
			}
		}
		
		var count = this.objectNames == null ? 0 : this.objectNames.Length;
		this.namedObjects = new Transform[count];
		for (int i = 0; i < count; ++i) {
			this.namedObjects[i] = FindNode(this.objectNames[i], this.transform);
		}
	}
	
	private ClipState FindClip(string animName) {
		ClipState clip;
		if (animName != null && this.clips.TryGetValue(animName, out clip)) {
			return clip;
		}
		return null;
	}
	
	/// <summary>
	/// Moves the clip on by deltaTime: calls the events passed on the way, and the cycle listeners at each loop or at
	/// the end. A listener that plays a clip ends this advance.
	/// </summary>
	private void Advance(float deltaTime) {
		if (this.delay > 0.0f) {
			this.delay -= deltaTime;
			if (this.delay > 0.0f) {
				return;
			}
			deltaTime = -this.delay;
			this.delay = 0.0f;
			this.anim.Play(this.curClip.name);
		}
		
		var play = this.playCount;
		var clip = this.curClip;
		var from = this.curTime;
		this.curTime += deltaTime * clip.speed;
		
		while (this.curTime >= clip.length) {
			if (!this.SendEvents(clip, from, clip.length, true, play)) {
				return;
			}
			
			if (!clip.loop || clip.length <= 0.0f) {
				this.curTime = clip.length;
				this.playing = false;
				this.SendCycleEvents(clip, play);
				return;
			}
			
			this.curTime -= clip.length;
			from = 0.0f;
			if (!this.SendCycleEvents(clip, play)) {
				return;
			}
		}
		
		this.SendEvents(clip, from, this.curTime, false, play);
	}
	
	/// <summary>
	/// Calls the clip's events timed from 'from' up to 'to' ('to' itself only at the clip's end); false once a
	/// listener has played a clip.
	/// </summary>
	private bool SendEvents(ClipState clip, float from, float to, bool toIncluded, int play) {
		foreach (var animEvent in this.events.ToArray()) {
			if (animEvent.clipName != clip.name || animEvent.time < from) {
				continue;
			}
			if (animEvent.time > to || (animEvent.time == to && !toIncluded)) {
				continue;
			}
			
			animEvent.listener.AnimEvent(animEvent.eventName, this);
			if (this.playCount != play) {
				return false;
			}
		}
		return true;
	}
	
	private bool SendCycleEvents(ClipState clip, int play) {
		foreach (var cycleEvent in this.cycleEvents.ToArray()) {
			if (cycleEvent.clipName != clip.name) {
				continue;
			}
			
			cycleEvent.listener.AnimCycleEvent(clip.name, this);
			if (this.playCount != play) {
				return false;
			}
		}
		return true;
	}
	#endregion
	
	#region Nested Type(s)
	private class ClipState {
		public string name;
		public float length;
		public bool loop;
		public float speed;
	}
	
	private class AnimEventEntry {
		public string clipName;
		public string eventName;
		public float time;
		public IAnimEventListener listener;
	}
	#endregion
	
	#region Inspector Variable
	[SerializeField]
	private string[] objectNames = null;
	[SerializeField]
	private AnimationCullingType cullingType = AnimationCullingType.AlwaysAnimate;
	#endregion
	
	#region Runtime Variable
	private ModelSheme owner = null;
	private bool initialized = false;
	private bool builtModel = false;
	private MdAnimation data = null;
	private Animation anim = null;
	private Dictionary<string, ClipState> clips = null;
	private Transform[] namedObjects = null;
	private List<AnimEventEntry> events = null;
	private List<AnimEventEntry> cycleEvents = null;
	
	private ClipState curClip = null;
	private float curTime = 0.0f;
	private float delay = 0.0f;
	private bool playing = false;
	private int playCount = 0;
	#endregion
}
