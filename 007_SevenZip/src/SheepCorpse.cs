/*
 * A sheep corpse play object that broadcasts its events to ISheepCorpse listeners, such as the
 * visual and sound components, in registration order. Play sends Created, Run sends Fall, Stop
 * sends Die, and LandGround and StayOnGround pass straight through. FixedUpdate caps its speed at
 * 20. Listeners register on their first init and the list is never cleared.
 */
using System.Collections.Generic;
using UnityEngine;

public class SheepCorpse : PlayObject
{
    #region members

    private int layerSheepCorpse;
    private Rigidbody selfRigidBody = null;

    private List<ISheepCorpse> listeners = new List<ISheepCorpse>();

    #endregion

    #region methods

    public override string GetKeyName()
    {
        return "_other/SheepCorpse";
    }

    public override void Initialize(bool firstInit)
    {
        if (firstInit == true)
        {
            layerSheepCorpse = LayerMask.NameToLayer("SheepCorpse");
            selfRigidBody = rigidbody;
        }

        SetLayer(layerSheepCorpse);
    }

    public void AddListener(ISheepCorpse listener)
    {
        listeners.Add(listener);
    }

    public void Run(float vx, float vy)
    {
        // Adds 10 to horizontal speed. A bag converted at vx = 3 becomes a corpse moving at 13.
        selfRigidBody.velocity = new Vector3(vx + 10.0f, vy, 0.0f);

        for (int i = 0; i < listeners.Count; i++)
        {
            listeners[i].Fall();
        }
    }

    public override void Play()
    {
        for (int i = 0; i < listeners.Count; i++)
        {
            listeners[i].Created();
        }
    }

    public void Stop()
    {
        selfRigidBody.velocity = Vector3.zero;

        for (int i = 0; i < listeners.Count; i++)
        {
            listeners[i].Die();
        }
    }

    public void LandGround()
    {
        for (int i = 0; i < listeners.Count; i++)
        {
            listeners[i].LandGround();
        }
    }

    public void StayOnGround()
    {
        for (int i = 0; i < listeners.Count; i++)
        {
            listeners[i].StayOnGround();
        }
    }

    /// <summary>
    /// The Vector2 converts to a Vector3 with z = 0.
    /// </summary>
    public void SetVelocity(Vector2 velocity)
    {
        selfRigidBody.velocity = velocity;
    }
    #endregion

    #region Unity
    private void FixedUpdate()
    {
        var velocity = selfRigidBody.velocity;

        // Comparing squared values avoids a square root. A velocity of (30, 0) is rescaled to (20,
        // 0).
        if(velocity.sqrMagnitude > 20f * 20f)
        {
            velocity = MathUtil.NormalizedSafe(velocity);
            selfRigidBody.velocity = velocity * 20f;
        }
    }
    #endregion
}
