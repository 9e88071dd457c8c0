// Stand-in for the Unity engine: plain 2D physics with boxes only (see Engine.PhysicsStep).
namespace UnityEngine {
    /// <summary>
    /// Bodies carry a velocity that forces change, and colliders give an axis-aligned box that the
    /// engine's physics step moves and tests for overlap or touching.
    /// </summary>
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public bool isKinematic;
        public float mass = 1f;
        public float gravityScale = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) {
            if(isKinematic) return;
            velocity += force * ((mode == ForceMode2D.Impulse ? 1 : Time.deltaTime) / mass);
        }
    }

    public abstract class Collider2D : Behaviour {
        public bool isTrigger;

        /// <summary>The Rigidbody2D on this object or on its nearest parent, else null.</summary>
        internal Rigidbody2D body {
            get {
                for(Transform t = transform; t != null; t = t.parent) {
                    Rigidbody2D b = t.GetComponent<Rigidbody2D>();
                    if(b != null) return b;
                }
                return null;
            }
        }

        internal abstract (Vector2 min, Vector2 max) Bounds();

        public bool OverlapPoint(Vector2 p) {
            if(!enabled || !gameObject.activeInHierarchy) return false;
            (Vector2 min, Vector2 max) = Bounds();
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
        }

        /// <summary>Whether the boxes overlap, or also just touch when touching counts.</summary>
        internal bool Meets(Collider2D other, bool touching) {
            (Vector2 a0, Vector2 a1) = Bounds();
            (Vector2 b0, Vector2 b1) = other.Bounds();
            return touching
                ? a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y
                : a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y;
        }
    }

    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        /// <summary>
        /// The box ignores the transform's rotation and keeps to the axes, unlike Unity, where a
        /// BoxCollider2D turns with its object.
        /// </summary>
        internal override (Vector2 min, Vector2 max) Bounds() {
            Vector3 s = transform.localScale;
            Vector2 half = new Vector2(System.Math.Abs(size.x * s.x) / 2, System.Math.Abs(size.y * s.y) / 2);
            Vector2 centre = (Vector2) transform.position + offset;
            return (centre - half, centre + half);
        }
    }

    /// <summary>A 3D collider: only its enabled flag is used.</summary>
    public class Collider : Behaviour { }

    public class Collision2D {
        public GameObject gameObject { get; internal set; }
    }
}
