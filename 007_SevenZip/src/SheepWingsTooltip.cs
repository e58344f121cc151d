/*
 * Animates a wing sprite each frame while the sprite is enabled. The wing rocks back and forth
 * about its own Z, and when closeWing is set the rotation point rocks a few degrees too. When
 * tooltip control is on, an assigned tooltip bobs along a slowly turning direction around its
 * starting position.
 */
using System;
using UnityEngine;

/// <summary>
/// Used to apply additional rotation of sheep wings
/// </summary>
public class SheepWingsTooltip : MonoBehaviour
{

    [SerializeField]
    private bool needTooltipControl = false;
    [SerializeField]
    private Transform tooltip;
    [SerializeField]
    private Transform rotationPoint;
    [SerializeField]
    private bool closeWing = false;
    private bool leftWings;
    private Transform selfTransform;
    private Vector3 normalPos;
    private exSprite sprite;
    private float angle;
    private float MAX_EULER = 20f;
    private float MAX_SHEEP_ROTATION = 5;

    private float radius = 0.1f;

    public bool NeedTooltipControl
    {
        get
        {
            return needTooltipControl;
        }
        set
        {
            needTooltipControl = value;
        }
    }

    void Awake()
    {
        if (tooltip != null)
            normalPos = tooltip.localPosition;

        selfTransform = transform;
        // A nonzero Y component of the rotation point's quaternion marks mirrored wings, and the
        // rocking then keeps Y at 180 degrees.
        leftWings = rotationPoint.localRotation.y != 0f ? true : false;
        sprite = GetComponent<exSprite>();
    }

    void Update()
    {
        if (!sprite.enabled) return;

        // The target is the rotation's z quaternion component plus MAX_EULER degrees, and once it
        // is reached the field's sign flips to reverse the swing. Each step turns at most 240 ×
        // fixedDeltaTime degrees, which is 4.8 with a 0.02 step.
        if (selfTransform.localRotation == Quaternion2DHelper.RotationWithDegrees(selfTransform.localRotation.z + MAX_EULER))
            MAX_EULER *= -1;

        selfTransform.localRotation = Quaternion.RotateTowards(selfTransform.localRotation, Quaternion2DHelper.RotationWithDegrees(selfTransform.localRotation.z + MAX_EULER), 240 * Time.fixedDeltaTime);

        if (closeWing)
        {
            if (rotationPoint.localRotation == Quaternion.Euler(0, leftWings ? 180 : 0, rotationPoint.localRotation.z + MAX_SHEEP_ROTATION))
                MAX_SHEEP_ROTATION *= -1;

            rotationPoint.localRotation = Quaternion.RotateTowards(rotationPoint.localRotation, Quaternion.Euler(0, leftWings ? 180 : 0, rotationPoint.localRotation.z + MAX_SHEEP_ROTATION), Mathf.Sin(5 * Time.fixedDeltaTime));

        }

        if (!needTooltipControl || tooltip == null) return;


        // angle advances 8 × fixedDeltaTime degrees per frame. The offset is radius × sin(4·angle
        // in radians) along the up vector rotated by angle, so the tooltip stays within 0.1 units
        // of normalPos.
        angle += Time.fixedDeltaTime * 8;
        angle %= 360;

        // Taking Z from the tooltip each frame leaves its depth to be set elsewhere.
        normalPos.z = tooltip.localPosition.z;
        Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion2DHelper.RotationWithDegrees(angle), Vector3.one);

        tooltip.localPosition = matrix.MultiplyVector(new Vector3(0, 1, 0)) * (radius * Mathf.Sin(4 * angle / 180 * (float)Math.PI)) + normalPos;
    }
}
