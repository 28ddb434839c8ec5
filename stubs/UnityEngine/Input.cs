// Stand-in for Unity's Input, raycasts and the camera's ray: the pointer is wherever Control put it,
// and a ray from any camera hits the collider of the object the pointer is on.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Alpha1 = 49, Alpha2, Alpha3, Alpha4, Alpha5, H = 104 }

    public static class Input
    {
        /// <summary>
        /// Always zero here, unlike Unity's pointer position.
        /// </summary>
        public static Vector3 mousePosition
        {
            get { return Vector3.zero; }
        }

        /// <summary>
        /// Only button 0 ever reads true, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return button == 0 && Control.pointerHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Control.pointerDownThisFrame;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && Control.pointerUpThisFrame;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Control.keysDownThisFrame.Contains(key);
        }

        public static string inputString
        {
            get { return Control.typedThisFrame; }
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }

        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            return Raycast(ray, out hit, float.PositiveInfinity);
        }

        /// <summary>
        /// The ray and maxDistance are ignored, and point is the target's position; Unity casts the
        /// ray and returns the surface point.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            GameObject target = Control.pointerTarget;
            if (target == null || !target.activeInHierarchy)
            {
                return false;
            }
            Collider collider = target.GetComponent<Collider>();
            if (collider == null || !collider.enabled)
            {
                return false;
            }
            hit.collider = collider;
            hit.point = target.transform.position;
            return true;
        }
    }
}
