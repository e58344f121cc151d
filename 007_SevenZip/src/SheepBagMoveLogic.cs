/*
 * Replaces built-in gravity on the bag with a stronger custom gravity of -30.2, added to vertical
 * velocity every physics step.
 */
using UnityEngine;

public class SheepBagMoveLogic : ComponentBase 
{
    private const float GRAVITY = -30.2f;

    private Rigidbody body;

    public override void Initialize(bool firstInit)
    {
        if (firstInit == true)
		    body = rigidbody;

		body.useGravity = false;
    }

    // MonoBehaviour

    private void FixedUpdate()
    {
        Vector3 vel = body.velocity;
        // With a 0.02 s fixed step, vertical velocity drops by about 0.604 per step.
        vel.y += Time.fixedDeltaTime * GRAVITY;
        body.velocity = vel;
    }
}
