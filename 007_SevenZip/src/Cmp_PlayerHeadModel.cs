using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The base of the hero's heads: a face and eyes (two models) that show the hero's emotion. While the emotion
/// conditions are on, the head sets the emotion from the hero's speed and shows each new one; heads built on this one
/// put their own faces on top for what the hero does (jump, damage, riding).
/// </summary>
public class Cmp_PlayerHeadModel : ComponentBase, PlayerEmotionManager.IListener
{
	/// <summary> Лицо и глаза головы. </summary>
	protected class Head
	{
		/// <summary>The clip of each emotion, in the order of PlayerEmotions.</summary>
		private static readonly string[] EMOTION_ANIMS = { "happy", "suspicious", "scary", "hysteric", "angry", "onSheep", "onBull", "battle" };

		private readonly Cmp_PlayerHeadModel owner;

		public Head(Cmp_PlayerHeadModel owner)
		{
			this.owner = owner;
		}

		public bool ConditionEnabled { get; private set; }

		/// <summary>
		/// Back to the start: conditions on and the current emotion shown.
		/// </summary>
		public void ResetCondition()
		{
			EmotionConditionEnable(true);
		}

		/// <summary>
		/// Switched on, the head shows the current emotion again.
		/// </summary>
		public void EmotionConditionEnable(bool enable)
		{
			ConditionEnabled = enable;
			if (enable)
				PlayEmotion(PlayerEmotionManager.GetCurrentEmotion());
		}

		public void PlayEmotion(PlayerEmotions emotion)
		{
			if (emotion == PlayerEmotions.NONE)
				return;
			PlayEyes(EMOTION_ANIMS[(int)emotion]);
			PlayFace(EMOTION_ANIMS[(int)emotion]);
		}

		public void PlayEyes(string animName)
		{
			if (owner.eyes != null)
				owner.eyes.PlayIfAnimationExist(animName);
		}

		public void PlayFace(string animName)
		{
			if (owner.face != null)
				owner.face.PlayIfAnimationExist(animName);
		}
	}

	/// <summary>The speed coefficients from which the hero is suspicious, scared and hysteric.</summary>
	private static readonly float[] EMOTION_SPEEDS = { 0.25f, 0.5f, 0.75f };

	/// <summary>The head of the hero in play, the one ReverseHead turns.</summary>
	private static Cmp_PlayerHeadModel current;

	[SerializeField]
	private ModelSheme face = null;
	[SerializeField]
	private ModelSheme eyes = null;

	private Head head;
	private List<IPlayerHeadListener> listeners = new List<IPlayerHeadListener>();
	private bool reversing;

	protected Head mHead
	{
		get
		{
			if (head == null)
				head = new Head(this);
			return head;
		}
	}

	public override void Initialize(bool firstInit)
	{
		current = this;
		if (firstInit)
			PlayerEmotionManager.AddListener(this);
	}

	public void AddListener(IPlayerHeadListener listener)
	{
		if (!listeners.Contains(listener))
			listeners.Add(listener);
	}

	public void EmotionConditionsEnable(bool enable)
	{
		mHead.EmotionConditionEnable(enable);
	}

	/// <summary>
	/// Shows the emotion on the face and eyes and tells the head's listeners.
	/// </summary>
	public void AnimateEmotion(PlayerEmotions emotion)
	{
		mHead.PlayEmotion(emotion);
		foreach (IPlayerHeadListener listener in listeners.ToArray())
			listener.EmotionEvent(emotion, this);
	}

	/// <summary>
	/// After a new emotion has been shown: the conditions go on again and heads built on this one put back the face
	/// of what the hero is doing.
	/// </summary>
	protected virtual void PlayPrevEmotionState()
	{
		EmotionConditionsEnable(true);
	}

	public void OnChangeEmotion(PlayerEmotions emotion, PlayerEmotions prev)
	{
		if (!mHead.ConditionEnabled)
			return;
		AnimateEmotion(emotion);
		PlayPrevEmotionState();
	}

	/// <summary>
	/// While its conditions are on, the hero's head in play sets the emotion from the speed.
	/// </summary>
	private void Update()
	{
		if (current != this || !mHead.ConditionEnabled || PlayerEmotionManager.IsEmotionLocked)
			return;

		float speed = PlayerVelocityInfo.Instance.VelocityCoef;
		PlayerEmotions emotion = PlayerEmotions.HAPPY;
		for (int i = 0; i < EMOTION_SPEEDS.Length; i++)
		{
			if (speed >= EMOTION_SPEEDS[i])
				emotion = (PlayerEmotions)(i + 1);
		}
		PlayerEmotionManager.SetEmotion(emotion);
	}

	/// <summary>
	/// Turns the head of the hero in play to look back: after delayBefore seconds it turns (onReversed is called),
	/// and after duration more it looks ahead again (onReturned). A head already looking back goes on as it was.
	/// </summary>
	public static void ReverseHead(float duration, float delayBefore, Action onReversed = null, Action onReturned = null)
	{
		if (current == null || current.reversing || !current.gameObject.activeInHierarchy)
			return;
		current.StartCoroutine(current.Reverse(duration, delayBefore, onReversed, onReturned));
	}

	private IEnumerator Reverse(float duration, float delayBefore, Action onReversed, Action onReturned)
	{
		reversing = true;
		if (delayBefore > 0f)
			yield return new WaitForSeconds(delayBefore);

		Flip();
		if (onReversed != null)
			onReversed();

		yield return new WaitForSeconds(duration);

		Flip();
		reversing = false;
		if (onReturned != null)
			onReturned();
	}

	/// <summary>
	/// A head put away while looking back looks ahead again.
	/// </summary>
	private void OnDisable()
	{
		if (reversing)
		{
			Flip();
			reversing = false;
		}
	}

	private void Flip()
	{
		Vector3 scale = transform.localScale;
		scale.x = -scale.x;
		transform.localScale = scale;
	}
}
