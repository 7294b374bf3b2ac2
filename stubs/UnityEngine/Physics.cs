// Stand-in for Unity's physics, as plain as the game's scripts need it; not Unity itself.
// Colliders are axis-aligned boxes (rotation ignored), one step a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public enum ForceMode { Force, Impulse }

    public enum RigidbodyInterpolation { None, Interpolate }

    public class Collider : Behaviour {
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
        internal virtual Vector3 Middle { get { return Vector3.zero; } }
        internal virtual Vector3 Half { get { return new Vector3(0.5f, 0.5f, 0.5f); } }

        internal Vector3 Centre { get { return transform.position + Vector3.Scale(Middle, transform.localScale); } }
        internal Vector3 Extent {
            get {
                Vector3 h = Vector3.Scale(Half, transform.localScale);
                return new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
            }
        }
    }

    public class BoxCollider : Collider {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 Middle { get { return center; } }
        internal override Vector3 Half { get { return size / 2; } }
    }

    public class SphereCollider : Collider {
        public Vector3 center;
        public float radius = 0.5f;
        internal override Vector3 Middle { get { return center; } }
        internal override Vector3 Half { get { return new Vector3(radius, radius, radius); } }
    }

    public class CharacterController : Collider {
        public bool isGrounded;
        public Vector3 velocity;
        internal override Vector3 Half { get { return new Vector3(0.5f, 1, 0.5f); } }

        /// <summary>
        /// A swept move: steps no longer than the smallest half-extent, pushed out of the solid boxes
        /// near the path after each, so no motion passes through one.
        /// </summary>
        public void Move(Vector3 motion) {
            // Move returns nothing here, while Unity's returns CollisionFlags, and this stub has
            // no step offset or slope limit.
            Vector3 start = transform.position;
            isGrounded = false;
            var hits = new List<Collider>();
            List<Collider> near = Physics.Solid(this).Where(c => Enumerable.Range(0, 3).All(i => Math.Abs(c.Centre[i] - Centre[i]) < Math.Abs(motion[i]) + Extent[i] + c.Extent[i])).ToList();
            int steps = Math.Max(1, (int)Math.Ceiling(motion.magnitude / Math.Min(Extent.x, Math.Min(Extent.y, Extent.z))));
            for (int k = 0; k < steps; k++) {
                transform.position = transform.position + motion / steps;
                foreach (Collider c in near) {
                    Vector3 push = Physics.Push(this, c);
                    if (push.magnitude == 0) continue;
                    transform.position = transform.position + push;
                    if (push.y > 0) isGrounded = true;
                    if (!hits.Contains(c)) hits.Add(c);
                }
            }
            foreach (Collider c in hits) Host.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = c, moveDirection = motion.normalized });
            velocity = Time.deltaTime > 0 ? (transform.position - start) / Time.deltaTime : Vector3.zero;
        }
    }

    public class ControllerColliderHit {
        public Collider collider;
        public Vector3 moveDirection;
    }

    public class Rigidbody : Component {
        public float mass = 1;
        public bool useGravity = true;
        public Vector3 velocity;
        public RigidbodyInterpolation interpolation;
        internal Vector3 force;
        bool kinematic;

        public bool isKinematic {
            get { return kinematic; }
            set { kinematic = value; velocity = Vector3.zero; }
        }

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force) {
            if (mode == ForceMode.Impulse) velocity = velocity + f / mass;
            else force = force + f;
        }
    }

    /// <summary>
    /// Step ignores tolerance, enableCollision and autoConfigureConnectedAnchor: it pulls toward
    /// connectedAnchor as set, and jointed bodies still collide, unlike Unity, which computes the
    /// connected anchor when auto-configuring and stops jointed bodies colliding when
    /// enableCollision is false.
    /// </summary>
    public class SpringJoint : Component {
        public float spring, tolerance;
        public bool enableCollision, autoConfigureConnectedAnchor = true;
        public Vector3 anchor, connectedAnchor;
        public Rigidbody connectedBody;
    }

    public class ContactPoint {
        public Vector3 point;
        public Collider otherCollider;
    }

    public class Collision {
        public GameObject gameObject;
        public Collider collider;
        public Rigidbody rigidbody;
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts;
    }

    public struct RaycastHit {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    public static class Physics {
        /// <summary>
        /// Gravity is fixed here; in Unity, scripts can change Physics.gravity.
        /// </summary>
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> inside = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            Vector3 dir = direction.normalized;
            // Trigger colliders are never hit here, whereas Unity's Raycast hits them by default
            // while queriesHitTriggers is true.
            foreach (Collider c in Colliders().Where(c => !c.isTrigger)) {
                Vector3 min = c.Centre - c.Extent, max = c.Centre + c.Extent;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                int axis = -1;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++) {
                    if (Math.Abs(dir[i]) < 1e-9f) {
                        miss = origin[i] < min[i] || origin[i] > max[i];
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    if (t1 > enter) { enter = t1; axis = i; }
                    exit = Math.Min(exit, t2);
                }
                if (miss || axis < 0 || enter < 0 || enter > exit || enter > maxDistance || enter >= hitInfo.distance) continue;
                Vector3 normal = Vector3.zero;
                normal[axis] = -Math.Sign(dir[axis]);
                hitInfo = new RaycastHit { point = origin + dir * enter, normal = normal, distance = enter, collider = c };
            }
            return !(hitInfo.collider is null);
        }

        internal static List<Collider> Colliders() {
            return Host.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
        }

        internal static IEnumerable<Collider> Solid(Collider own) {
            return Colliders().Where(c => !c.isTrigger && c.gameObject != own.gameObject);
        }

        static float Overlap(Collider a, Collider b, int i) {
            return Math.Min(a.Centre[i] + a.Extent[i], b.Centre[i] + b.Extent[i]) - Math.Max(a.Centre[i] - a.Extent[i], b.Centre[i] - b.Extent[i]);
        }

        /// <summary>The axis on which a and b overlap least; the overlap there is negative when they are apart.</summary>
        static int Shallowest(Collider a, Collider b) {
            int axis = 0;
            for (int i = 1; i < 3; i++) {
                if (Overlap(a, b, i) < Overlap(a, b, axis)) axis = i;
            }
            return axis;
        }

        static float Depth(Collider a, Collider b) { return Overlap(a, b, Shallowest(a, b)); }

        /// <summary>What moves a out of b along the shallowest axis; zero when they do not overlap.</summary>
        internal static Vector3 Push(Collider a, Collider b) {
            int axis = Shallowest(a, b);
            if (Overlap(a, b, axis) <= 0) return Vector3.zero;
            Vector3 push = Vector3.zero;
            push[axis] = a.Centre[axis] >= b.Centre[axis] ? Overlap(a, b, axis) : -Overlap(a, b, axis);
            return push;
        }

        static bool Dynamic(Collider c) {
            Rigidbody r = c.attachedRigidbody;
            return !(r is null) && !r.isKinematic;
        }

        static Vector3 Velocity(Collider c) {
            if (c is CharacterController cc) return cc.velocity;
            Rigidbody r = c.attachedRigidbody;
            return r is null ? Vector3.zero : r.velocity;
        }

        internal static void Clear() {
            touching.Clear();
            inside.Clear();
        }

        internal static void Step(float dt) {
            List<Rigidbody> bodies = Host.Live().SelectMany(g => g.components.OfType<Rigidbody>()).Where(r => !r.destroyed && !r.isKinematic).ToList();
            foreach (Rigidbody r in bodies) {
                if (r.useGravity) r.velocity = r.velocity + gravity * dt;
                r.velocity = r.velocity + r.force / r.mass * dt;
                r.force = Vector3.zero;
            }
            foreach (SpringJoint j in Host.Live().SelectMany(g => g.components.OfType<SpringJoint>()).Where(j => !j.destroyed).ToList()) {
                Rigidbody own = j.GetComponent<Rigidbody>(), other = j.connectedBody;
                if (other is null || other.destroyed || own is null) continue;
                Vector3 pull = (other.transform.TransformPoint(j.connectedAnchor) - own.transform.TransformPoint(j.anchor)) * j.spring;
                if (!own.isKinematic) own.velocity = own.velocity + pull / own.mass * dt;
                if (!other.isKinematic) other.velocity = other.velocity - pull / other.mass * dt;
            }
            foreach (Rigidbody r in bodies) r.transform.position = r.transform.position + r.velocity * dt;

            List<Collider> all = Colliders();
            List<Collider> solid = all.Where(c => !c.isTrigger).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < solid.Count; i++) {
                for (int k = i + 1; k < solid.Count; k++) {
                    Collider a = solid[i], b = solid[k];
                    if (a.gameObject == b.gameObject || !(Dynamic(a) || Dynamic(b))) continue;
                    if (Depth(a, b) < -0.01f) continue;
                    now.Add((a, b));
                    // Only OnCollisionEnter is sent; Unity also sends OnCollisionStay and
                    // OnCollisionExit.
                    if (touching.Contains((a, b))) continue;
                    Collision toA = Describe(b, a), toB = Describe(a, b);
                    Host.Send(a.gameObject, "OnCollisionEnter", toA);
                    Host.Send(b.gameObject, "OnCollisionEnter", toB);
                }
            }
            touching = now;

            // Contacts are resolved by moving each dynamic body fully out of the other box and
            // zeroing its velocity on that axis, with no bounce or friction as Unity's solver
            // applies from physic materials.
            foreach (Rigidbody r in bodies.Where(r => !r.destroyed && !r.isKinematic)) {
                foreach (Collider own in r.gameObject.components.OfType<Collider>().Where(c => c.enabled && !c.isTrigger).ToList()) {
                    foreach (Collider c in Solid(own)) {
                        int axis = Shallowest(own, c);
                        Vector3 push = Push(own, c);
                        if (push.magnitude == 0) continue;
                        r.transform.position = r.transform.position + push;
                        Vector3 v = r.velocity;
                        v[axis] = 0;
                        r.velocity = v;
                    }
                }
            }

            all = Colliders();
            var overlaps = new HashSet<(Collider, Collider)>();
            foreach (Collider t in all.Where(c => c.isTrigger)) {
                foreach (Collider c in all) {
                    // A trigger fires only when the other collider has a Rigidbody or is a
                    // CharacterController, while in Unity a Rigidbody on the trigger's own object
                    // also suffices.
                    if (c.gameObject == t.gameObject || (c.attachedRigidbody is null && !(c is CharacterController))) continue;
                    if (Depth(t, c) <= 0) continue;
                    overlaps.Add((t, c));
                    Trigger(t, c, inside.Contains((t, c)) ? "OnTriggerStay" : "OnTriggerEnter");
                }
            }
            foreach (var pair in inside.Where(p => !overlaps.Contains(p)).ToList()) Trigger(pair.Item1, pair.Item2, "OnTriggerExit");
            inside = overlaps;
        }

        static void Trigger(Collider t, Collider c, string message) {
            Host.Send(t.gameObject, message, c);
            Host.Send(c.gameObject, message, t);
        }

        /// <summary>The collision as the owner of other sees it: what it hit, and how fast.</summary>
        static Collision Describe(Collider hit, Collider other) {
            Vector3 point = Vector3.zero;
            for (int i = 0; i < 3; i++) {
                point[i] = (Math.Max(hit.Centre[i] - hit.Extent[i], other.Centre[i] - other.Extent[i]) + Math.Min(hit.Centre[i] + hit.Extent[i], other.Centre[i] + other.Extent[i])) / 2;
            }
            return new Collision {
                gameObject = hit.gameObject, collider = hit, rigidbody = hit.attachedRigidbody,
                relativeVelocity = Velocity(other) - Velocity(hit),
                contacts = new[] { new ContactPoint { point = point, otherCollider = hit } }
            };
        }
    }
}
