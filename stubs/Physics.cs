// Stand-in for Unity's physics (UnityEngine): box colliders, a character controller as an upright
// box, nearest-hit raycasts; Host.cs sends the trigger messages. No gravity, rigidbodies or collisions.
using System;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal abstract Vector3 Centre { get; }
        internal abstract Quaternion Turn { get; }
        internal abstract Vector3 Half { get; }

        /// <summary>Half size of the world-aligned bounds around the turned box.</summary>
        Vector3 Extent()
        {
            Vector3 extent = Vector3.zero;
            foreach (Vector3 axis in new[] { new Vector3(Half.x, 0, 0), new Vector3(0, Half.y, 0), new Vector3(0, 0, Half.z) })
            {
                Vector3 turned = Turn * axis;
                extent = extent + new Vector3(Math.Abs(turned.x), Math.Abs(turned.y), Math.Abs(turned.z));
            }
            return extent;
        }

        /// <summary>
        /// Compares world-aligned bounds around both boxes, so turned boxes can count as
        /// overlapping where Unity, which tests the actual shapes, would report no contact.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            Vector3 apart = Centre - other.Centre;
            Vector3 reach = Extent() + other.Extent();
            return Math.Abs(apart.x) < reach.x && Math.Abs(apart.y) < reach.y && Math.Abs(apart.z) < reach.z;
        }

        /// <summary>Slab test in the box's own space; a ray that starts inside does not hit.</summary>
        internal bool Raycast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
        {
            Quaternion back = Quaternion.Inverse(Turn);
            float[] start = Parts(back * (origin - Centre)), way = Parts(back * direction), half = Parts(Half);
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            int face = 0;
            distance = 0;
            normal = Vector3.zero;
            if (Math.Abs(start[0]) <= half[0] && Math.Abs(start[1]) <= half[1] && Math.Abs(start[2]) <= half[2])
            {
                return false;
            }
            for (int i = 0; i < 3; i++)
            {
                if (way[i] == 0)
                {
                    if (Math.Abs(start[i]) > half[i])
                    {
                        return false;
                    }
                    continue;
                }
                float enter = Math.Min((-half[i] - start[i]) / way[i], (half[i] - start[i]) / way[i]);
                far = Math.Min(far, Math.Max((-half[i] - start[i]) / way[i], (half[i] - start[i]) / way[i]));
                if (enter > near)
                {
                    near = enter;
                    face = i;
                }
            }
            if (near > far || near < 0)
            {
                return false;
            }
            var faceNormal = new float[3];
            faceNormal[face] = way[face] > 0 ? -1 : 1;
            normal = Turn * new Vector3(faceNormal[0], faceNormal[1], faceNormal[2]);
            distance = near;
            return true;
        }

        static float[] Parts(Vector3 v) => new[] { v.x, v.y, v.z };
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 Centre => transform.position + transform.rotation * center;
        internal override Quaternion Turn => transform.rotation;
        internal override Vector3 Half => size * 0.5f;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;

        internal override Vector3 Centre => transform.position;
        internal override Quaternion Turn => Quaternion.identity;
        internal override Vector3 Half => new Vector3(radius, height / 2, radius);

        /// <summary>
        /// Adds the motion as it is given, while Unity's Move stops at colliders, slides along them
        /// and returns collision flags.
        /// </summary>
        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            Vector3 way = direction.normalized;
            foreach (Collider collider in Host.Colliders())
            {
                if ((layerMask & (1 << collider.gameObject.layer)) != 0 && collider.Raycast(origin, way, out float distance, out Vector3 normal)
                    && distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { point = origin + way * distance, normal = normal, distance = distance, collider = collider };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
