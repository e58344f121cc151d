/*
 * Aim arrow sprite that is positioned and rotated in its parent's local space.
 */
using UnityEngine;

public class PlayerArrow : ComponentBase {

    [SerializeField]
	exSprite sprite = null;
	Transform selfTrasform = null;

    /// <summary>
    /// Toggles both the sprite component and its renderer, so the arrow is hidden in both.
    /// </summary>
    public void SetSpriteEnabled(bool isEnabled)
    {
        sprite.enabled = isEnabled;
        sprite.renderer.enabled = isEnabled;
    }

    public void SetRotation2D(float angleInDegrees)
    {
        selfTrasform.localRotation = Quaternion2DHelper.RotationWithDegrees(angleInDegrees);
    }

    public void SetPositionLocal(float x, float y)
    {
        // Only x and y change, and the current local z is kept.
        selfTrasform.localPosition = new Vector3(x, y, selfTrasform.localPosition.z);
    }

    public Transform SelfTransform
    {
        get
        {
            return selfTrasform;
        }
    }

    /// <summary>
    /// The transform is cached only on first initialization, so SetRotation2D and SetPositionLocal
    /// need an earlier call with firstInit true.
    /// </summary>
    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            selfTrasform = transform;
        }

        SetSpriteEnabled(false);
    }
}
