/*
 * Play object for the death fall that passes phase notifications to registered IPlayerFall
 * listeners. Initialize rebuilds the listener list every time, so listeners must register after
 * it. PlayerFallSounds does this in its non-first Initialize. Non-first initialization also
 * registers the player, starts the death sequence and opens the collision window.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerFall : PlayObject
{
    private List<IPlayerFall> m_listeners;

    private Collider selfCollider;
    private Cmp_PlayerFallCollision collision;
    private Cmp_PlayerFallAnimationPlayer anim;

    public override string GetKeyName()
    {
        return "_persey/PlayerFall";
    }

    public void AddListener(IPlayerFall listener)
    {
        m_listeners.Add(listener);
    }

    public float GetHeightUnderGround()
    {
        // Returns the raw world y of the play transform.
        float playerY = PlayTransform.position.y;
        return playerY;
    }

    public override void Initialize(bool firstInit)
    {
        if (firstInit == true)
        {
            selfCollider = collider;
            collision = GetComponent<Cmp_PlayerFallCollision>();
            anim = GetComponent<Cmp_PlayerFallAnimationPlayer>();
        }

        SetLayer(LayerMask.NameToLayer("_persey/Player"));

        // A fresh list on each init drops listeners from the previous fall.
        m_listeners = new List<IPlayerFall>();

        Ground.GetInstance().IgnoreCollision(selfCollider);

        if (firstInit == false)
        {
            GameInfo.GetInstance().Player = this;
            MainThread.GetInstance().PlayerDeathStart();
            collision.StartDeath = true;
        } 
    }

    /// <summary>
    /// Write-only. Ignored unless the fall started over a hole.
    /// </summary>
    public float LastVelY
    {
        set
        {
            if (anim.deadInHole)
                anim.yVel = value;
        }
    }

    public void MoveStart()
    {
        foreach (var item in m_listeners)
        {
            item.MoveStart();
        }
    }

    public void MoveEnd()
    {
        foreach (var item in m_listeners)
        {
            item.MoveEnd();
        }
    }

    public void LandGround()
    {
        foreach (var item in m_listeners)
        {
            item.LandGround();
        }
    }

    public void End()
    {
        // Death is reported before the listeners are told.
        MainThread.GetInstance().PlayerDeath();
        foreach (var item in m_listeners)
        {
            item.End();
        }
    }

    public void SetMagnit(bool magnit)
    {
         
    }
    

}
