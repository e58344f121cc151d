/*
 * Each LateUpdate calls Cyclopus.Run with RUN_SPEED, a public field that defaults to 9 and can be
 * set per instance.
 */
using UnityEngine;

public class Cmp_CyclopusMoveLogic : ComponentBase
{
    private Cyclopus cyclopus;

    private Transform selfTransform;
    private Rigidbody selfRigidBody;

    public float RUN_SPEED = 9.0f;

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            cyclopus = playObject as Cyclopus;
            selfTransform = transform;
            selfRigidBody = cyclopus.rigidbody;
        }
    }

    void LateUpdate()
    {
        cyclopus.Run(RUN_SPEED);
    }
}
