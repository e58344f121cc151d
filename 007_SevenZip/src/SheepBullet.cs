/*
 * A sheep projectile with a normal sprite and a fall sprite. It starts spinning at init. Each
 * physics step, when it is within 1 unit above ground height and slower than 5, it loses speed,
 * stops rotating and shows the fall sprite; otherwise the normal sprite is shown.
 */
using UnityEngine;

public class SheepBullet : PlayObject 
{
    [SerializeField]
    private exSprite spriteNormal;
    [SerializeField]
    private exSprite spriteFall;
    
    private VisualStates visualState = VisualStates.VisualState_Empty;

    #region PlayObject implementation
    public override void Initialize(bool firstInit)
    {
        base.Initialize(firstInit);

        rigidbody.rotation = Quaternion.identity;
        // Spin about z at 15, in Unity's radians per second.
        rigidbody.angularVelocity = new Vector3(0.0f, 0.0f, 15.0f);

        SetVisualStateNormal();

		// Keeps the fall sprite upright whatever its previous rotation was.
		spriteFall.transform.rotation = Quaternion.identity;
    }

    /// <summary>
    /// Only acts when both sprite references are assigned in the inspector.
    /// </summary>
    public void SetVisualStateNormal()
    {
        if (visualState != VisualStates.VisualState_Normal)
        {
            if (spriteNormal != null && spriteFall != null)
            {
                spriteNormal.renderer.enabled = true;
                spriteFall.renderer.enabled = false;
            }
        }
    }

    public void SetVisualStateFall()
    {
        if (visualState != VisualStates.VisualState_Fall)
        {
            if (spriteNormal != null && spriteFall != null)
            {
                spriteNormal.renderer.enabled = false;
                spriteFall.renderer.enabled = true;
            }
        }
    }

    void FixedUpdate()
    {
        // Multiplying by 0.8 each step shrinks speed fast. After 10 steps about 0.107 of it
        // remains.
        if ((rigidbody.position.y - 1.0f <= Ground.GetInstance().GetHeighGround()) && (rigidbody.velocity.magnitudeFast() < 5.0f))
        {
            rigidbody.velocity *= 0.8f;
            rigidbody.rotation = Quaternion.identity;
            SetVisualStateFall();
        }
        else
        {
            SetVisualStateNormal();
        }
    }

    public override void Deactivate()
    {
        base.Deactivate();
    }

    public override string GetKeyName()
    {
        return "_other/SheepBullet";
    }
    #endregion

    /// <summary>
    /// Empty, the starting value, differs from both real states, so the first switch always passes
    /// the state check.
    /// </summary>
    private enum VisualStates
    {
        VisualState_Normal = 0,
        VisualState_Fall = 1,
        VisualState_Empty
    }
}
