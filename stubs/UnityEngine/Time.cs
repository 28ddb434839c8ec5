// Stand-in for Unity's Time, Debug, Application, Screen and Random: time advances only when a frame is stepped.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static bool isPlaying { get { return true; } }

        public static bool isEditor { get { return false; } }

        // Everything is on this machine: every level is loaded.
        public static float GetStreamProgressForLevel(int levelIndex)
        {
            return 1;
        }

        // The web page around the game: there is none here, so its calls are only written to the log.
        public static void ExternalCall(string functionName, params object[] args)
        {
            Debug.Log("[page] " + functionName + "(" + string.Join(", ", args) + ")");
        }

        public static void ExternalEval(string script)
        {
            Debug.Log("[page] " + script);
        }

        // A folder of this machine; the setting UNITY_PERSISTENT_DATA_PATH points it elsewhere.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Path.GetTempPath(), "game-data");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    // The game's window: the size and full screen state the game last set.
    public static class Screen
    {
        public static int width { get; private set; } = 960;
        public static int height { get; private set; } = 640;
        public static bool fullScreen { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random(0);

        // max is excluded.
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }

        // Float form: max is included.
        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }
}
