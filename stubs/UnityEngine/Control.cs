// The engine stand-in's control surface for the host and the tests: step frames, touch objects
// with the pointer, press keys, type text and send the game to the background. Input reports this
// state to the game.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Control
    {
        internal static GameObject pointerTarget;
        internal static bool pointerHeld;
        internal static bool pointerDownThisFrame;
        internal static bool pointerUpThisFrame;
        internal static readonly HashSet<KeyCode> keysDownThisFrame = new HashSet<KeyCode>();
        internal static string typedThisFrame = "";

        static bool pendingDown;
        static bool pendingUp;
        static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        static string pendingText = "";

        /// Steps one frame of deltaTime seconds.
        public static void Step(float deltaTime)
        {
            pointerDownThisFrame = pendingDown;
            pointerUpThisFrame = pendingUp;
            if (pendingDown)
            {
                pointerHeld = true;
            }
            pendingDown = false;
            pendingUp = false;
            keysDownThisFrame.Clear();
            keysDownThisFrame.UnionWith(pendingKeys);
            pendingKeys.Clear();
            typedThisFrame = pendingText;
            pendingText = "";
            Engine.Step(deltaTime);
            if (pointerUpThisFrame)
            {
                pointerHeld = false;
            }
        }

        /// Steps frames of deltaTime until seconds have passed.
        public static void Wait(float seconds, float deltaTime)
        {
            for (float t = 0; t < seconds; t += deltaTime)
            {
                Step(deltaTime);
            }
        }

        /// Puts the pointer down on target (its collider) at the next frame.
        public static void PointerDown(GameObject target)
        {
            pointerTarget = target;
            pendingDown = true;
        }

        /// Releases the pointer over target (null: over nothing) at the next frame.
        public static void PointerUp(GameObject target)
        {
            pointerTarget = target;
            pendingUp = true;
        }

        /// Moves the held pointer over target.
        public static void PointerMove(GameObject target)
        {
            pointerTarget = target;
        }

        /// Down on target, a frame, up over target, a frame.
        public static void Touch(GameObject target, float deltaTime)
        {
            PointerDown(target);
            Step(deltaTime);
            PointerUp(target);
            Step(deltaTime);
        }

        /// The game goes to the background (true) or comes back (false).
        public static void Pause(bool pausing)
        {
            foreach (MonoBehaviour mb in Engine.LiveBehaviours())
            {
                Engine.SendMessage(mb, "OnApplicationPause", pausing);
            }
        }

        public static void PressKey(KeyCode key)
        {
            pendingKeys.Add(key);
        }

        public static void Type(string text)
        {
            pendingText += text;
        }

        public static GameObject Find(string path)
        {
            return Engine.Find(path);
        }

        public static IList<Transform> Roots
        {
            get { return Engine.roots.AsReadOnly(); }
        }

        /// Destroys every object in the scene and sets time back to zero.
        public static void Reset()
        {
            Engine.Reset();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.realtimeSinceStartup = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            pointerTarget = null;
            pointerHeld = false;
            pendingDown = false;
            pendingUp = false;
        }
    }
}
