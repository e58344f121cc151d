/*
 * Spawns a dust splash when the object comes into contact with ground-tagged colliders, tracking
 * contact in onGround; while locked, onGround is not changed by collisions. Initialize restores
 * the serialized defaults. SetOnGround sets the state directly, for example to allow or prevent
 * the next splash.
 */
using UnityEngine;

public class Cmp_SplashEffect : ComponentBase
{
    [SerializeField]
    private float scale;
    [SerializeField]
    private Vector3 offset = Vector3.zero;

    [SerializeField]
    private bool defaultOnGround = true;
    [SerializeField]
    private bool defaultLocked = false;

    private bool onGround;
    private bool locked;
    
    public void SetOnGround(bool onGround)
    {
        this.onGround = onGround;
    }

    public void Lock()
    {
        locked = true;
    }

    public void UnLock()
    {
        locked = false;
    }
    
    public override void Initialize(bool firstInit)
    {
        onGround = defaultOnGround;
        locked = defaultLocked;
    }

    void OnCollisionStay(Collision other)
    {
        // Using Stay means a splash also fires on the next contact frame if onGround is set to
        // false while the object still touches the ground.
        if (!locked && !onGround && other.gameObject.CompareTag("Ground"))
        {
            onGround = true;

            EffectManager.Instance.SpawDustSplash(transform.position + offset, scale, null, true);
        }
    }

    void OnCollisionExit(Collision other)
    {
        if (!locked && onGround && other.gameObject.CompareTag("Ground"))
        {
            onGround = false;
        }
    }
}
