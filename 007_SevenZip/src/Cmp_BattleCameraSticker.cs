using UnityEngine;

/// <summary>
/// The camera sticker of the Hermes battle: the camera looks at this object plus an offset and a
/// zoom that SetSettings moves to over time, and Shake shakes it for a while. A listener handed
/// over with the settings or the shake hears how they end.
/// </summary>
public class Cmp_BattleCameraSticker : Cmp_CameraStickerBase
{
	public enum CameraEvent
	{
		LerpEnd,
		/// <summary>
		/// New settings came before the camera reached the previous ones.
		/// </summary>
		LerpInterrupted,
		ShakeEnd
	}

	public interface IListener
	{
		void CameraStickerEvent(CameraEvent cameraEvent);
	}

	[SerializeField]
	private Vector3 offset;
	[SerializeField]
	private float shakeTime = 0.5f;
	[SerializeField]
	private float shakeAmplitude = 0.5f;

	private Vector3 currentOffset;
	private float currentZoom;

	private Vector3 offsetFrom;
	private Vector3 offsetTo;
	private float zoomFrom;
	private float zoomTo;
	private float lerpElapsed;
	private float lerpLength;
	private bool isLerp;
	private IListener lerpListener;

	private float shakeElapsed;
	private bool isShake;
	private IListener shakeListener;

	public override void Initialize(bool firstInit)
	{
		base.Initialize(firstInit);

		currentOffset = offset;
		currentZoom = 1f;
		isLerp = false;
		isShake = false;
		lerpListener = null;
		shakeListener = null;
	}

	public void SetSettings(BattleCameraSettings settings)
	{
		SetSettings(settings, null);
	}

	public void SetSettings(BattleCameraSettings settings, IListener listener)
	{
		if (isLerp)
		{
			// The listener is cleared first, so it may hand over new settings from its handler.
			IListener interrupted = lerpListener;
			isLerp = false;
			lerpListener = null;
			if (interrupted != null)
			{
				interrupted.CameraStickerEvent(CameraEvent.LerpInterrupted);
			}
		}

		offsetFrom = currentOffset;
		zoomFrom = currentZoom;
		offsetTo = settings.Offset;
		zoomTo = settings.Zoom;
		lerpElapsed = 0f;
		lerpLength = settings.Time;
		lerpListener = listener;
		isLerp = true;
	}

	/// <summary>
	/// true starts a shake of shakeTime seconds that fades out; false stops a running one without
	/// telling its listener.
	/// </summary>
	public void Shake(bool shake, IListener listener)
	{
		isShake = shake;
		shakeElapsed = 0f;
		shakeListener = shake ? listener : null;
	}

	private void Update()
	{
		float dt = Time.deltaTime;

		if (isLerp)
		{
			lerpElapsed += dt;
			float t = lerpLength > 0f ? lerpElapsed / lerpLength : 1f;
			if (t >= 1f)
			{
				currentOffset = offsetTo;
				currentZoom = zoomTo;

				IListener ended = lerpListener;
				isLerp = false;
				lerpListener = null;
				if (ended != null)
				{
					ended.CameraStickerEvent(CameraEvent.LerpEnd);
				}
			}
			else
			{
				currentOffset = MathUtil.Lerp(offsetFrom, offsetTo, t);
				currentZoom = MathUtil.Lerp(zoomFrom, zoomTo, t);
			}
		}

		if (isShake)
		{
			shakeElapsed += dt;
			if (shakeElapsed >= shakeTime)
			{
				IListener ended = shakeListener;
				isShake = false;
				shakeListener = null;
				if (ended != null)
				{
					ended.CameraStickerEvent(CameraEvent.ShakeEnd);
				}
			}
		}
	}

	public override void GetCameraTransformation(ref Vector2 position, ref Quaternion rotation, ref float ZoomFactor)
	{
		Vector3 pos = transform.position + currentOffset;

		if (isShake)
		{
			// The shake fades linearly to nothing over shakeTime.
			float amplitude = shakeAmplitude * (1f - shakeElapsed / shakeTime);
			pos.x += UnityEngine.Random.Range(-amplitude, amplitude);
			pos.y += UnityEngine.Random.Range(-amplitude, amplitude);
		}

		position = pos;
		ZoomFactor = currentZoom;
	}
}
