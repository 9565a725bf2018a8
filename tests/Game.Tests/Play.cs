// Test helper: starts the game as the Player does (its scene loader) in a fresh state, and drives
// it with the Player's commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static readonly string[] serviceNamespaces = { "TapjoyUnity", "AdColony", "AudienceNetwork", "TnkAd", "FairBid",
        "UnityEngine.Monetization", "UnityEngine.Advertisements", "UnityEngine.Purchasing" };

    // The save file of this test run (one per process, so runs side by side keep apart).
    public static readonly string Prefs = Path.Combine(Path.GetTempPath(), $"game-tests-prefs-{Environment.ProcessId}.txt");

    // A new launch: an empty save (unless one is given), the game's statics as at process start,
    // the seed, then the Player's scene and its first frame. GAME_SERVER points nowhere unless given.
    public static void Start(int seed = 1, string server = "http://127.0.0.1:9", string save = null)
    {
        File.Delete(Prefs);
        if (save != null) File.WriteAllText(Prefs, save);
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Prefs);
        Environment.SetEnvironmentVariable("UNITY_RANDOM_SEED", seed.ToString());
        Environment.SetEnvironmentVariable("GAME_SERVER", server);
        UnityEngine.Random.InitState();
        foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects()) UnityEngine.Object.Destroy(root);
        ResetStatics();
        SceneManager.sceneLoader = Player.LoadScene;
        SceneManager.LoadScene(0);
        EngineLoop.RunFrame();
    }

    // The statics of the game and of the service stand-ins as a new process has them: cleared, then
    // each static initializer run again (through its function pointer: reflection runs one once only).
    public static void ResetStatics()
    {
        var dm = new DynamicMethod("cctor", null, new[] { typeof(IntPtr) }, typeof(Play).Module, true);
        var il = dm.GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.EmitCalli(OpCodes.Calli, CallingConventions.Standard, null, null, null);
        il.Emit(OpCodes.Ret);
        var call = dm.CreateDelegate<Action<IntPtr>>();
        foreach (var t in typeof(RootInit).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()
                     .Where(t => serviceNamespaces.Contains(t.Namespace))))
        {
            var fields = t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (t.IsGenericTypeDefinition || fields.Any(f => f.IsInitOnly)) continue;
            foreach (var f in fields.Where(f => !f.IsLiteral))
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (t.TypeInitializer != null) call(t.TypeInitializer.MethodHandle.GetFunctionPointer());
        }
    }

    public static void Tap(string path, string method, object arg = null) => Player.Tap(path, method, arg?.ToString());
    public static void Wait(float seconds) => EngineLoop.Run(seconds);
    public static GameObject At(string path) => Player.At(path);
    public static bool Shown(string path) => Player.At(path).activeInHierarchy;
    public static string Text(string path) => Player.At(path).GetComponent<UnityEngine.UI.Text>().text;
    public static string Show(string path = null) => Player.Show(path);

    // What the game printed to standard output while the action ran.
    public static string Output(Action action)
    {
        var old = Console.Out;
        var sw = new StringWriter();
        Console.SetOut(sw);
        try { action(); } finally { Console.SetOut(old); }
        return sw.ToString();
    }
}
