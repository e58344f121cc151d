/*
 * Finds catch targets for Hades's two hands. In each FixedUpdate where a hand is free, it casts a
 * ray to the right and passes each matching collider to a free hand, never giving a free hand the
 * collider the busy hand already holds.
 */
using System;
using UnityEngine;

public class HadesHandsAI : MonoBehaviour
{
    const string headName = "RunnerHeadCollider";
    const string overtakeRunnerName = "OvertakeRunner_";

    [SerializeField]

    HadesHand left;

    [SerializeField]
    HadesHand right;

    [SerializeField]
    Vector3 boxOffset;

    [SerializeField]
    float rayLength;

    Collider leftTarget;
    Collider rightTarget;

    Transform self;
    int layerCast;

    public void Awake()
    {
        self = transform;
        // Mask with only the bit of the "_obstacles/Runner" layer set, so the ray hits only that
        // layer.
        layerCast = 1 << LayerMask.NameToLayer("_obstacles/Runner");
    }

    void Catch(Collider collider, Transform target)
    {
        // When both hands are free, a coin flip picks one; otherwise the free hand skips the
        // collider the other hand is holding.
        if (left.IsFree && right.IsFree) {
            if (UnityEngine.Random.value > 0.5f) {
                leftTarget = collider;
                left.Catch(target);
            } else {
                rightTarget = collider;
                right.Catch(target);
            }
        } else if (left.IsFree) {
            if (rightTarget != collider) {
                leftTarget = collider;
                left.Catch(target);
            }
        } else if (right.IsFree) {
            if (leftTarget != collider) {
                rightTarget = collider;
                right.Catch(target);
            }
        }
    }

    void CatchCollider(Collider collider)
    {
        // && binds tighter than ||, so this matches a sphere collider named exactly headName, or
        // any collider whose name contains overtakeRunnerName.
        if (collider is SphereCollider && collider.name.Equals(headName) || collider.name.Contains(overtakeRunnerName)) {
            Catch(collider, collider.transform);
        }
    }

    void FixedUpdate()
    {
        var raycast_needed = false;

        // A free hand's claim is dropped, so the other hand may take that collider again.
        if (left.IsFree) {
            leftTarget = null;
            raycast_needed = true;
        }
        if (right.IsFree) {
            rightTarget = null;
            raycast_needed = true;
        }

        if (raycast_needed) {
            var hits = Physics.RaycastAll(self.position + boxOffset, Vector3.right, rayLength, layerCast);

            if (hits.Length > 0) {
                for (int i = 0, count = hits.Length; i < count; i++) {
                    // Stops scanning hits once both hands are busy.
                    if (left.IsFree || right.IsFree) {
                        var hadesHandsCollider = hits[i];
                        CatchCollider(hadesHandsCollider.collider);
                    } else {
                        break;
                    }
                }
            }
        }
    }
}
