/*
 * Keeps the parent's rigidbody from rotating for half a second after each Initialize. It then sets
 * z-position and x/y-rotation locks, and deactivates its own game object, which stops updates
 * until it is reactivated. A parent with a rigidbody is required.
 */
using UnityEngine;

public class Cmp_FreezWhileCreating : ComponentBase
{
    private float time;
    private float unFreezeTime = 0.5f;
    private RigidbodyConstraints constrains = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

    private Transform self;
    
    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            self = transform;
        }
        
        self.parent.rigidbody.freezeRotation = true;

        time = 0;
    }

    void Update()
    {
        if ((time += Time.deltaTime) > unFreezeTime)
        {
            self.parent.rigidbody.constraints = constrains;
            gameObject.SetActiveRecursively(false);
        }
    }
}
