/*
 * Base visual listener for a sheep. It caches the sheep and its rigidbody on first initialization,
 * registers itself on every initialization, and tracks whether the sheep is airborne through
 * isJump for subclasses to use.
 */
using UnityEngine;

public class Cmp_SheepVisual : Cmp_VisualBase, ISheep
{
    protected Sheep sheep;
    protected bool isJump = false;
    protected Rigidbody selfRigidBody;

    public override void Initialize(bool firstInit)
    {
        base.Initialize(firstInit);

        if (firstInit)
        {
            sheep = playObject as Sheep;
            selfRigidBody = sheep.rigidbody;
        }

        sheep.AddSheepListener(this);
        Run();
    }

    public virtual void Run()
    {
    }

    public virtual void Jump()
    {
        isJump = true;
    }

    public virtual void Die()
    {
    }

    public virtual void LandGround()
    {
        isJump = false;
    }

    public virtual void Ride()
    {
    }
}
