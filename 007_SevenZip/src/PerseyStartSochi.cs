/*
 * A Germes start that spawns the player when the fly-away begins, then hands camera and timer
 * control over once the player nears the camera.
 */
using UnityEngine;

public class PerseyStartSochi : PerseyStartCompGermes
{
    /// <summary>
    /// Makes the handover happen once per round.
    /// </summary>
    private bool cameraActivated;

    protected override void InitializeLocal(bool firstInit)
    {
        base.InitializeLocal(firstInit);

		if (firstInit)
	        CameraControllerNew.ListenStickers = false;

        cameraActivated = false;
    }

    protected override void Update()
    {
        base.Update();

        if (!cameraActivated)
        {
            switch (state)
            {
                case State.GermesFlyAway:

                    Transform playerTransform = GameInfo.GetInstance().Player.transform;

                    // True once the camera leads the player by less than the follow offset's x.
                    if (CameraControllerNew.cameraPosition.x - playerTransform.position.x
                        < CameraControllerNew.OFFSET_FROM_PERSEY.x)
                    {
                        CameraControllerNew.ListenStickers = true;
                        CameraControllerNew.Instance.SetOnTimeLerp(1.0f);
                        cameraActivated = true;
                        TimeCounter.Instance.enabled = true;

                        // Runs together with the handover, so only once per round.
                        if (FM_QuickStart.NeedExecute)
                            FM_QuickStart.Execute(Mathf.RoundToInt(FM2_PowerUpBase.GetPowerUp<FM2_QuickStart>().GetCurrentUpgrade<FM2_QuickStartUpgrade>().Distance));
                        else
                            TaskController.Instance.AddPoint<TaskUseQuickStart>(1);
                    }
                    break;
            }
        }
    }

    protected override void SetState(State newState)
    {
        base.SetState(newState);

        switch (state)
        {
            case State.GermesFlyAway:


                // The player is spawned at (-15, 2, 0) as Germes starts to fly away.
                PlayObjectStorage.GetInstance().CreatePlayObjectByName("_persey/Player", new Vector3(-15, 2, 0),
                                                                       Quaternion.identity);
                break;
            case State.End:
                break;
        }
    }
}
