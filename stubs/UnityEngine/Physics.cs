// Stand-in for Unity's physics types: colliders are what the pointer can hit.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct Plane
    {
    }

    public class BoxCollider : Collider
    {
    }
}
