/*
 * Flaps a wing by rotating it toward a target built from its rotation's z component plus
 * MAX_EULER, and flips the sign of MAX_EULER once the wing reaches that target. Setting Happy
 * chooses the speed and amplitude.
 */
using UnityEngine;

public class GameOverStarSheepWing : MonoBehaviour
{
    private const float NORMAL_MAX_EULER = 20f * 1f;

    private float MAX_EULER = NORMAL_MAX_EULER * 1f;

    private float speedCoef = 1f; //1f if star is happy, 0.2f if star is sad.

    public bool Happy
    {
        set
        {
            if (value)
            {
                speedCoef = 1f;
                // Amplitude is scaled by the x scale, so a mirrored wing with x scale -1 swings
                // the other way: -20 instead of 20.
                MAX_EULER = NORMAL_MAX_EULER * transform.localScale.x;
            }
            else
            {
                speedCoef = 0.2f;
                // Sad wings swing 14 instead of 20, at a fifth of the speed.
                MAX_EULER = 14f * transform.localScale.x;
            }
        }
    }

    private void Update()
    {
        if (transform.localRotation == Quaternion2DHelper.RotationWithDegrees(transform.localRotation.z + MAX_EULER))
        {
            MAX_EULER *= -1f;
        }

        // The step per frame is capped at 240 × speedCoef × fixedDeltaTime degrees.
        transform.localRotation = Quaternion.RotateTowards(transform.localRotation,
            Quaternion2DHelper.RotationWithDegrees(transform.localRotation.z + MAX_EULER),
            240f * speedCoef * Time.fixedDeltaTime);
    }
}
