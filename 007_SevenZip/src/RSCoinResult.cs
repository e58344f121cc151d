/*
 * Shows a coin-count label that tracks a start point on screen and then flies to a target point,
 * where the coins are credited. Show places the label and sets updatePosition, so Update keeps it
 * glued to startPoint each frame. MoveToTarget stops that tracking and hands the position to the
 * first Interpolator, while the second one pulses the scale. When the position interpolator
 * reports its end through InterpolationEnd, a particle effect plays, the label is hidden, and the
 * label text is parsed and passed to MarketPlace as a coin amount.
 */
using System;
using UnityEngine;

public class RSCoinResult : MonoBehaviour, IInterpolationListener
{
	private const string SOUNDS_SUPERCOIN_TAKE = "Objects/Coin/TakeSuper";

	private const int InterpolatorPosition = 0;
	private const int InterpolatorScale = 1;

	[SerializeField]
	private Transform      startPoint;
	[SerializeField]
	private Transform      targetPoint;

	[SerializeField]
	private ParticleSystem effect;
	
	private exSpriteFont   textSprite;
	private Transform      selfTransform;

	/// <summary>
	/// Filled from GetComponents in Awake; index 0 moves the label and index 1 scales it.
	/// </summary>
	private Interpolator[] interpolators = null;

	private exPlane[] childs;
	
	private bool isShowed = false;
	private bool updatePosition = false;

	/// <summary>
	/// Shared by all instances; -2 marks that the folder index has not been looked up yet, so the
	/// lookup runs only in the first Awake.
	/// </summary>
	private static int soundSuperCoinTake = -2;

	private AudioSource sourceTake;
	private SoundsPlayer player;

	private void Awake()
	{
		if(startPoint == null || targetPoint == null)
			Debug.LogWarning("RSCoinResult: start or tartet point is null !");
		
		// The order of the Interpolator components on the object decides which one moves the label
		// and which one scales it.
		interpolators = GetComponents<Interpolator>();

		if(interpolators[InterpolatorPosition] == null)
			Debug.LogWarning("RSCoinResult no interpolator position");
		else
			interpolators[InterpolatorPosition].SetListener(this);

		if(interpolators[InterpolatorScale] == null)
			Debug.LogWarning("RSCoinResult no interpolator scale");
		else
		{
			// The scale interpolator touches only scale, growing x and y from 1.2 to 1.5 while z
			// stays 1.
			interpolators[InterpolatorScale].LerpPosition = false;
			interpolators[InterpolatorScale].LerpRotation = false;
			interpolators[InterpolatorScale].LerpScale = true;
			
			interpolators[InterpolatorScale].SetScaleFromTo(new Vector3(1.2f, 1.2f, 1.0f), new Vector3(1.5f, 1.5f, 1.0f));
			
			interpolators[InterpolatorScale].SetState(InterpolationState.ShowUp);
		}

		childs = GetComponentsInChildren<exPlane>();

		// Hides with force so the label starts invisible, whatever state the position interpolator
		// is in.
		Hide(true);
		
		selfTransform = transform;
		
		textSprite = GetComponentInChildren<exSpriteFont>();
		
		if(textSprite == null)
			Debug.LogWarning("Can't found text in RSCoinResult");

		sourceTake = ObjectsSourcesStorage.Instance.AudioSourceCoin;
		player = SoundsPlayer.Instance;

		if(soundSuperCoinTake == -2)
		{
			soundSuperCoinTake = player.GetFoldexIndex(SOUNDS_SUPERCOIN_TAKE);
		}
	}

	public void SetText(string text)
	{
		if(textSprite != null)
			textSprite.text = text;
	}

	public void Show()
	{
		// The world offset from the parent is used as the local position, and the label keeps its
		// own z so its draw depth does not change.
		Vector3 startPosition = startPoint.position - transform.parent.position;
		startPosition.z = selfTransform.localPosition.z;
		selfTransform.localPosition = startPosition;

		if(childs != null)
		{	
			foreach(exPlane renderer in childs)
			{	
				renderer.enabled = true;
				renderer.renderer.enabled = true;
			}
		}
		
		enabled = true;
		renderer.enabled = true;
		updatePosition = true;
		
		interpolators[InterpolatorScale].SetState(InterpolationState.ShowUp);
		interpolators[InterpolatorScale].Play();
		
		isShowed = true;
	}
	
	public void Hide(bool forced = false)
	{
		// Unless forced, the label is only hidden when no flight is running, so a Hide call cannot
		// cut a move to the target short.
		if(forced || interpolators[InterpolatorPosition] == null || !interpolators[InterpolatorPosition].isPlaying)
		{
			if(childs != null)
			{	
				foreach(exPlane renderer in childs)
				{	
					renderer.enabled = false;
					renderer.renderer.enabled = false;
				}
			}

			enabled = false;
			renderer.enabled = false;
			updatePosition = false;
			isShowed = false;
		}
	}

	private void Update()
	{
		if(!updatePosition || !isShowed) return;
		
		Vector3 startPosition = startPoint.position - transform.parent.position;
		startPosition.z = selfTransform.localPosition.z;
		selfTransform.localPosition = startPosition;
	}
	
	public bool MoveToTarget()
	{   
		// Refuses with false when there is no position interpolator, a flight is already running,
		// or the label is not shown.
		if(interpolators[InterpolatorPosition] == null || interpolators[InterpolatorPosition].isPlaying || !isShowed)
			return false;

		// Stops Update from snapping the label back to startPoint while the interpolator moves it.
		updatePosition = false;
		
		Vector3 startPosition = startPoint.position - transform.parent.position;
		Vector3 targetPosition = targetPoint.position - transform.parent.position;
		Vector3 myPosition = selfTransform.localPosition;
		
		// Both ends take the label's current z, so the flight happens in one depth plane.
		startPosition.z = targetPosition.z = myPosition.z;
		
		interpolators[InterpolatorPosition].SetFrom(startPosition);
		interpolators[InterpolatorPosition].SetTo(targetPosition);
		interpolators[InterpolatorPosition].SetState(InterpolationState.ShowUp);
		interpolators[InterpolatorPosition].Play();

		interpolators[InterpolatorScale].SetState(InterpolationState.ShowUp);
		interpolators[InterpolatorScale].Play();

        return true;
	}

	public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
	{
		// Only the end of the position flight is handled; the end of the scale pulse is ignored.
		if(interpolator == interpolators[InterpolatorPosition])
		{
            if (effect != null)
            {
                effect.transform.localPosition = new Vector3(selfTransform.localPosition.x - 1.0f, selfTransform.localPosition.y - 0.25f, -10.0f);
                effect.Play();
            }

			// Forced, so the isPlaying check in Hide cannot block it.
			Hide(true);

			if(textSprite != null)
			{
				string textInt  = textSprite.text;
				int canTake = 0;

				// The text must be a plain integer: with "25", 25 coins go to SetCoin and the take
				// sound plays; other text credits nothing and plays no sound, but the badges are
				// still updated.
				if(Int32.TryParse(textInt, out canTake))
				{
					player.PlayFolder(sourceTake, soundSuperCoinTake, QueueType.NotEnqueueForce);
					
					MarketPlace.Instance.SetCoin(canTake, true, false);
				}

				MarketVisualModel.Instance.UpdateBadges();
			}
		}
	}
}
