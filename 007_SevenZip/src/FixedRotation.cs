/*
 * Keeps this object at the rotation it had in Awake and at the world offset it then had from its
 * parent, reapplying both every LateUpdate or on ForceUpdate.
 */
using UnityEngine;

public class FixedRotation : MonoBehaviour
{
    Transform self;
    Transform parent;
    Vector3 position;
    Quaternion rotation;

    void Awake()
    {
        self = transform;
        parent = self.parent;
        position = self.position - parent.position;
        rotation = self.rotation;
    }

    void LateUpdate()
    {
        self.rotation = rotation;
        self.position = parent.position + position;
    }

    public void ForceUpdate()
    {
        LateUpdate();
    }
}
