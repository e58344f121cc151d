// Stand-in for the Unity engine (Rigidbody, colliders, joints, Physics queries): not the engine itself, only what the
// game's scripts call. There is no physics simulation: bodies keep the values set on them (AddForce changes the
// velocity as one step would, nothing moves by itself), colliders give their world bounds from their transform, and
// the Physics queries find nothing.
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
    }
    public enum RigidbodyInterpolation { Interpolate = 1, Extrapolate = 2 }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float drag { get; set; }
        public float mass { get; set; } = 1f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public bool freezeRotation
        {
            get { return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
            set { constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation; }
        }
        public RigidbodyInterpolation interpolation { get; set; }

        /// <summary>The body's position is its transform's (the bodies are not simulated).</summary>
        public Vector3 position { get { return transform.position; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        /// <summary>
        /// The transform moves at once in this stub, whereas Unity applies MovePosition and
        /// MoveRotation during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { }

        /// <summary>Changes the velocity by one fixed step of this force.</summary>
        public void AddForce(Vector3 force)
        {
            if (isKinematic) return;
            velocity += force * (Time.fixedDeltaTime / (mass > 0f ? mass : 1f));
        }

        /// <summary>
        /// This stub always reports no hit and leaves hitInfo at its default, whereas Unity sweeps
        /// the body's colliders through the scene.
        /// </summary>
        public bool SweepTest(Vector3 direction, out RaycastHit hitInfo, float distance) { hitInfo = default(RaycastHit); return false; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>The body this collider belongs to: a Rigidbody on its object or the nearest parent's.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.gameObject.GetComponent<Rigidbody>(); if (r != null) return r; }
                return null;
            }
        }
        /// <summary>The world-space box around the collider (a point at the transform for the base type).</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds { get { return Physics.WorldBounds(transform, center, size * 0.5f); } }
    }

    public sealed class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float r = Math.Abs(radius) * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
                return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2f);
            }
        }
    }

    public sealed class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        /// <summary>The capsule's axis: 0 = X, 1 = Y, 2 = Z.</summary>
        public int direction { get; set; } = 1;
        public override Bounds bounds
        {
            get
            {
                float r = Math.Abs(radius), h = Math.Max(Math.Abs(height) * 0.5f, r);
                var e = new Vector3(r, r, r);
                if (direction == 0) e.x = h; else if (direction == 2) e.z = h; else e.y = h;
                return Physics.WorldBounds(transform, center, e);
            }
        }
    }

    public sealed class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public override Bounds bounds
        {
            get { return sharedMesh == null ? base.bounds : Physics.WorldBounds(transform, sharedMesh.bounds.center, sharedMesh.bounds.extents); }
        }
    }

    /// <summary>
    /// Empty here, whereas Unity's JointLimits carries min and max angles and bounce settings, so
    /// limits set on a HingeJoint carry no values.
    /// </summary>
    public struct JointLimits { }

    /// <summary>
    /// Empty here, whereas Unity's JointSpring carries spring, damper and target position values.
    /// </summary>
    public struct JointSpring { }

    [RequireComponent(typeof(Rigidbody))]
    public class Joint : Component
    {
        public Rigidbody connectedBody { get; set; }
        public Vector3 anchor { get; set; }
        public Vector3 axis { get; set; } = new Vector3(1f, 0f, 0f);
    }

    public sealed class FixedJoint : Joint { }

    public sealed class HingeJoint : Joint
    {
        public JointLimits limits { get; set; }
        public JointSpring spring { get; set; }
        public bool useLimits { get; set; }
        public bool useSpring { get; set; }
    }

    [RequireComponent(typeof(Rigidbody))]
    public sealed class ConstantForce : Behaviour
    {
        public Vector3 force { get; set; }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; }
        public Collider thisCollider { get; }
        public Collider otherCollider { get; }
    }

    public class Collision
    {
        public Collider collider { get; }
        public Vector3 relativeVelocity { get; }
        public ContactPoint[] contacts { get; }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public float distance { get; }
        public Collider collider { get; }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
        public Transform transform { get { Rigidbody r = rigidbody; return r != null ? r.transform : collider != null ? collider.transform : null; } }
    }

    /// <summary>The physics scene is empty to its queries: they find nothing.</summary>
    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { hitInfo = default(RaycastHit); return false; }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layermask = DefaultRaycastLayers) { return new RaycastHit[0]; }
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { return new RaycastHit[0]; }
        public static void IgnoreCollision(Collider collider1, Collider collider2) { }
        public static void IgnoreLayerCollision(int layer1, int layer2) { }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }

        internal static void Reset() { gravity = new Vector3(0f, -9.81f, 0f); }

        /// <summary>The world axis-aligned box around a local box (center, extents) carried by a transform.</summary>
        internal static Bounds WorldBounds(Transform t, Vector3 center, Vector3 extents)
        {
            Vector3 min = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
            Vector3 max = -min;
            for (int i = 0; i < 8; i++)
            {
                var corner = new Vector3(center.x + ((i & 1) == 0 ? -extents.x : extents.x),
                                         center.y + ((i & 2) == 0 ? -extents.y : extents.y),
                                         center.z + ((i & 4) == 0 ? -extents.z : extents.z));
                Vector3 w = t.TransformPoint(corner);
                min = Vector3.Min(min, w); max = Vector3.Max(max, w);
            }
            return new Bounds((min + max) * 0.5f, max - min);
        }
    }
}
