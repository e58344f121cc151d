/*
 * A burst sheep bag that forwards fall start and landing to its registered ISheepBagBang listeners
 * in order. Landing makes the body kinematic so it stays where it hit. Initialize clears the
 * listener list, so listeners must register after each init.
 */
using System.Collections.Generic;
using UnityEngine;

public class SheepBagBang : PlayObject 
{
    private Rigidbody body;
    private PlayObjectStorage storage;

    private List<ISheepBagBang> listeners = new List<ISheepBagBang>();

    private int layer = -1;

    public override string GetKeyName()
    {
        return "_other/SheepBagBang";
    }

    public override void Initialize(bool firstInit)
    {
        if (firstInit == true)
        {
            body = rigidbody;
            storage = PlayObjectStorage.GetInstance();
            layer = LayerMask.NameToLayer("_other/SheepBagBang");
        }

        // Listeners from the previous use are dropped, and the body is made dynamic again so it
        // can fall.
        listeners.Clear();
        body.isKinematic = false;
        SetLayer(layer);
    }

    /// <summary>
    /// Starting play sends the fall-start event to listeners.
    /// </summary>
    public override void Play()
    {
        StratFall();
    }

	public void ApplySpeed(float vx, float vy)
	{
        body.velocity = new Vector3(vx, vy, 0.0f);
	}

    public void AddListener(ISheepBagBang listener)
    {
        listeners.Add(listener);
    }

    private void StratFall()
    {
        foreach (var listener in listeners)
        {
            listener.StartFall();
        }
    }

	public void LandGround()
    {
        // Physics stops moving the bag before listeners react to the landing.
        body.isKinematic = true;

        foreach (var listener in listeners)
        {
            listener.LandGround();
        }
	}

	public void Hide()
    {
        storage.DeactivatePlayObject(this);
    }
}
