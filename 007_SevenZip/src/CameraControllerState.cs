/// <summary>
/// How the camera moves to where its sticker puts it: eased each frame (Lerp), at once (NoLerp), or eased over a
/// set time (TimeLerp, see CameraControllerNew.SetOnTimeLerp).
/// </summary>
public enum CameraControllerState
{
	Lerp,
	NoLerp,
	TimeLerp,
}
