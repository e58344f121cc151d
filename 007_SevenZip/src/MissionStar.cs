using System;
using UnityEngine;

/// <summary>
/// A mission star: shown under a completed mission's icon, it flies into the stars panel, and from
/// the full panel on to the medal.
/// </summary>
public class MissionStar : MonoBehaviour
{
	private const string ANIM_NAME_SHINE = "shine";

	[SerializeField]
	private ModelSheme model = null;
	[SerializeField]
	private float flyTime = 0.5f;

	private Transform selfTransform;

	private bool flying = false;
	private float delay;
	private float time;
	private Vector3 from;
	private Vector3 to;
	private bool hideOnArrival;
	private int soundIndex;
	private MissionStar starToHide;
	private Action onArrived;

	public Transform SelfTransform
	{
		get
		{
			if (selfTransform == null)
				selfTransform = transform;
			return selfTransform;
		}
	}

	/// <summary>
	/// The star's object is on or off (the panel turns its places off with everything in them).
	/// </summary>
	public bool IsVisible
	{
		get
		{
			return gameObject.active;
		}
		set
		{
			gameObject.SetActiveRecursively(value);
		}
	}

	public void PlayShineAnimation()
	{
		if (model != null)
			model.PlayIfAnimationExist(ANIM_NAME_SHINE);
	}

	/// <summary>
	/// The star shows over the icon's star, and after the delay the icon's star hides and this one
	/// flies back to where it stands now; onArrived is called there.
	/// </summary>
	public void StartMoveFromIconToPanel(MissionStar iconStar, Action onArrived, float delay, int slotId)
	{
		this.to = SelfTransform.position;
		this.from = iconStar.SelfTransform.position;
		this.starToHide = iconStar;
		this.hideOnArrival = false;
		this.soundIndex = slotId;
		StartFly(onArrived, delay);
		IsVisible = true;
		SelfTransform.position = from;
	}

	/// <summary>
	/// Flies to the medal and hides there.
	/// </summary>
	public void StartMoveFromPanelToMedal(Vector3 medalPosition, Action onArrived)
	{
		this.from = SelfTransform.position;
		this.to = new Vector3(medalPosition.x, medalPosition.y, from.z);
		this.starToHide = null;
		this.hideOnArrival = true;
		this.soundIndex = -1;
		StartFly(onArrived, 0f);
	}

	private void StartFly(Action onArrived, float delay)
	{
		this.onArrived = onArrived;
		this.delay = delay;
		this.time = 0f;
		this.flying = true;
	}

	void Update()
	{
		if (!flying)
			return;

		// The result screen may stop time; the flight goes on at the fixed step then.
		float deltaTime = (Time.deltaTime == 0) ? Time.fixedDeltaTime : Time.deltaTime;

		if (delay > 0f)
		{
			delay -= deltaTime;
			if (delay > 0f)
				return;
		}

		if (time == 0f && starToHide != null)
		{
			starToHide.IsVisible = false;
			starToHide = null;
		}

		time += deltaTime;
		float weight = MathUtil.Min(1f, time / flyTime);
		SelfTransform.position = Vector3.Lerp(from, to, weight);

		if (weight >= 1f)
		{
			flying = false;
			if (hideOnArrival)
				IsVisible = false;
			if (soundIndex >= 0)
				MissionStarsManager.Instance.PlaySoundByIndex(soundIndex);
			if (onArrived != null)
				onArrived();
		}
	}
}
