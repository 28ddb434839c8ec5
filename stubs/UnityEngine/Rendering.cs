// Stand-in for Unity's rendering types: they hold their values and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly List<string> propertyNames = new List<string>();

        public static int globalMaximumLOD { get; set; }

        /// <summary>
        /// The ID is the order in which names are first requested: the first name gets 0 and the
        /// next new one gets 1. Unity's IDs do not follow this order.
        /// </summary>
        public static int PropertyToID(string name)
        {
            if (!propertyNames.Contains(name))
            {
                propertyNames.Add(name);
            }
            return propertyNames.IndexOf(name);
        }

        /// <summary>
        /// The body is empty, so the array is dropped. Unity keeps it for every shader to read.
        /// </summary>
        public static void SetGlobalFloatArray(int nameID, float[] values)
        {
        }

        public static void SetGlobalColor(int nameID, Color value)
        {
        }
    }

    public class Material : Object
    {
        public Material(string contents)
        {
        }

        public Color color { get; set; }
        public Texture mainTexture { get; set; }

        /// <summary>
        /// This always returns true. Unity returns false when the pass cannot be used.
        /// </summary>
        public bool SetPass(int pass)
        {
            return true;
        }
    }

    public class Texture : Object
    {
    }

    // An image: nothing is drawn, so it keeps the image file's bytes.
    public class Texture2D : Texture
    {
        internal byte[] data;

        public Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
        }

        /// <summary>
        /// The bytes are kept as given, without decoding, and the result is always true. Unity
        /// decodes PNG or JPG data and returns false on bad data. EncodeToPNG then gives these same
        /// bytes back, or null if nothing was loaded.
        /// </summary>
        public bool LoadImage(byte[] bytes)
        {
            data = bytes;
            return true;
        }

        public byte[] EncodeToPNG()
        {
            return data;
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; }
        public int[] triangles { get; set; }
    }

    public class Renderer : Component
    {
        Material instance;

        // As in the engine, a renderer's own material is made when first asked for.
        public Material material
        {
            get { return instance ?? (instance = new Material("")); }
            set { instance = value; }
        }
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public float aspect { get; set; } = 16f / 9f;

        // Nothing is tagged here: the main camera is the scene's first enabled one.
        public static Camera main
        {
            get
            {
                foreach (Transform root in Engine.roots)
                {
                    Camera cam = root.gameObject.GetComponentInChildren<Camera>();
                    if (cam != null && cam.enabled)
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The position is ignored, so the ray always starts at the camera and points along its
        /// forward axis. Unity's ray passes through the given screen point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position, transform.forward);
        }
    }

    public class Light : Behaviour
    {
        public float range { get; set; } = 10f;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
    }

    public class Animator : Behaviour
    {
    }

    public class Animation : Behaviour
    {
        public bool Play()
        {
            return true;
        }
    }

    public class AnimationCurve
    {
        /// <summary>
        /// This always returns the time unchanged. Unity evaluates the curve's keys.
        /// </summary>
        public float Evaluate(float time)
        {
            return time;
        }
    }

    public class ParticleSystem : Component
    {
    }

    public class AudioSource : Behaviour
    {
    }

    public class GUIStyle
    {
    }

    // Immediate-mode GUI: nothing is drawn and no OnGUI is sent, so a field keeps its text and no
    // button is ever pressed.
    public static class GUI
    {
        public static string TextField(Rect position, string text)
        {
            return text;
        }

        public static bool Button(Rect position, string text)
        {
            return false;
        }

        public static void Label(Rect position, string text)
        {
        }

        public static void BeginGroup(Rect position)
        {
        }

        public static void EndGroup()
        {
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class GL
    {
        public const int LINES = 1;

        public static void Begin(int mode)
        {
        }

        public static void Color(Color c)
        {
        }

        public static void Vertex3(float x, float y, float z)
        {
        }

        public static void End()
        {
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }

        public static void DrawIcon(Vector3 center, string name, bool allowScaling)
        {
        }
    }
}
