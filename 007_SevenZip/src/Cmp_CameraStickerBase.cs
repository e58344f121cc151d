using UnityEngine;

public class Cmp_CameraStickerBase : ComponentBase {

    // в этой переменной храним текущий cameraSticker. Полезно, если хотим узнать, кто там на данный момент управляет
    // поведением камера
    public static Cmp_CameraStickerBase currentCameraSticker = null;
	
	/// <summary>
	/// A repeat initialization makes this sticker the current one. If a timed lerp is already
	/// running, it is restarted with a value of 1; otherwise the controller switches to Lerp.
	/// </summary>
	public override void Initialize(bool firstInit)
	{
        if (!firstInit)
        {
            currentCameraSticker = this;
        }
		CameraControllerState state = CameraControllerNew.Instance.GetState();
		
		if (state == CameraControllerState.TimeLerp)
		{
			CameraControllerNew.Instance.SetOnTimeLerp(1f);
		}
		else
		{
			CameraControllerNew.Instance.SetState(CameraControllerState.Lerp);
		}
	}
	
	/// <summary>
	/// The default does nothing, so the camera values passed in stay unchanged.
	/// </summary>
	public virtual void GetCameraTransformation(ref Vector2 position, ref Quaternion rotation, ref float ZoomFactor)
	{
	}
}
