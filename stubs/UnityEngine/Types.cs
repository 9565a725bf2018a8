// Stand-in for Unity's value types and static services: vectors, colours, Mathf, Random, Debug,
// Application, Screen, SystemInfo, Resources, SceneManager and the Android bridge.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
        public void Set(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color black => new Color(0, 0, 0, 1);
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
    }

    // Unity's Random: int Range excludes its maximum; env UNITY_RANDOM_SEED seeds it.
    public static class Random
    {
        static System.Random rng = Seeded();
        static System.Random Seeded() =>
            int.TryParse(Environment.GetEnvironmentVariable("UNITY_RANDOM_SEED"), out int seed) ? new System.Random(seed) : new System.Random();
        // Seeds again from the environment (a test sets UNITY_RANDOM_SEED before it starts the game).
        public static void InitState() => rng = Seeded();
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("ERROR: " + message);
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
    public enum SystemLanguage { English = 10, Korean = 23 }

    public class QuitException : Exception
    {
        public readonly int code;
        public QuitException(int code) : base("Application.Quit(" + code + ")") { this.code = code; }
    }

    public static class Application
    {
        /// <summary>
        /// Fixed to Android in this stub, whereas Unity reports the platform the player really runs
        /// on, so every platform check here takes the Android path.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static SystemLanguage systemLanguage =>
            System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English;
        // Ends the Player with that code: the Player catches the exception.
        public static void Quit(int exitCode = 0) => throw new QuitException(exitCode);
        /// <summary>
        /// Only prints the address here; Unity's OpenURL hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open url: " + url);
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        /// <summary>
        /// Always 720 in this stub; Unity returns the current screen width in pixels.
        /// </summary>
        public static int width => 720;
        public static int sleepTimeout { get; set; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }

    public class Sprite : Object { }

    public static class Resources
    {
        // The art is missing: no sprites are found.
        public static T[] LoadAll<T>(string path) where T : Object => new T[0];
        public static T Load<T>(string path) where T : Object => AudioClip.Placeholder<T>(path);
    }

    public sealed class AndroidJavaObject
    {
        // The activity stand-in: prints each call.
        public void Call(string method, params object[] args) => Console.WriteLine($"android: {method}({string.Join(", ", args)})");
        public override string ToString() => "currentActivity";
    }

    public sealed class AndroidJavaClass
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }
        public T GetStatic<T>(string field) where T : class =>
            className == "com.unity3d.player.UnityPlayer" && field == "currentActivity" ? new AndroidJavaObject() as T : null;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        /// <summary>
        /// Always 0 here; in Unity a scene's buildIndex is its place in the build settings.
        /// </summary>
        public int buildIndex => 0;
        public GameObject[] GetRootGameObjects() => GameObject.roots.ToArray();
    }

    public static class SceneManager
    {
        // The Player sets this: it loads the scene's root objects.
        public static Action sceneLoader;
        public static Scene GetActiveScene() => new Scene();

        // Destroys the root objects and loads the scene again.
        public static void LoadScene(int buildIndex)
        {
            foreach (var root in GameObject.roots.ToArray()) Object.Destroy(root);
            EngineLoop.Reset();
            sceneLoader?.Invoke();
        }
    }
}
