// The Unity player stand-in: loads the scene's root objects, runs frames and takes the commands
// that the README lists (tap, send, type, key, wait, show, quit) from standard input.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    public static int Main()
    {
        LoadScene();
        try
        {
            EngineLoop.RunFrame();
            Console.Write(Show(null));
            for (string line; (line = Console.ReadLine()) != null;)
                if (!Execute(line)) break;
        }
        catch (QuitException quit) { return quit.code; }
        return 0;
    }

    // The scene's root objects: the ad objects, then the canvas with the game's root, pop_coupon and the
    // starting state of its pages and popups.
    public static void LoadScene()
    {
        SceneManager.sceneLoader = LoadScene;
        Root("MyUnityADS", go => go.AddComponent<MyUnityADS>());
        Root("MyTapjoy", go => go.AddComponent<MyTapjoy>());
        Root("MyAudienceNetwork", go => go.AddComponent<MyAudienceNetwork>());
        Root("MyAdcolony", go => go.AddComponent<MyAdcolony>());
        Root("MyTnk", go => go.AddComponent<MyTnk>());
        Root("Canvas", go =>
        {
            go.AddComponent<RootInit>();
            go.AddComponent<CanvasScaler>();
            go.AddComponent<MyCanvas>();
            go.AddComponent<ReloadSceneOnKeyDown>();
            go.transform.Find("pop_coupon").gameObject.AddComponent<pop_coupon>();
            // The scene's starting state that the code implies: containers that it fills but never shows,
            // and a page that starts hidden.
            foreach (string shown in new[] { "pop_coupon", "page_infomation/pop/pop_setting/pop/pop_gift_box",
                         "page_field/pop_emblem/pop_emble_upgrade/pop_change_confirm/pop_result", "page_game/pop/pop_result" })
                go.transform.Find(shown).gameObject.SetActive(true);
            foreach (string hidden in new[] { "page_game/pop/pop_result/pop", "page_shop" })
                go.transform.Find(hidden).gameObject.SetActive(false);
        });
    }

    // Components are added while the object is hidden, then it is shown: Awake runs once all are there.
    static void Root(string name, Action<GameObject> build)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        build(go);
        go.SetActive(true);
    }

    // Runs one command line; false once the player should stop.
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "tap":
                    // A name may hold spaces ("Scroll View"): the path is the shortest run of words that names an object.
                    while (words[2].Contains(' ') && !Exists(words[1])) { int sp = words[2].IndexOf(' '); words[1] += " " + words[2].Substring(0, sp); words[2] = words[2].Substring(sp + 1); }
                    Tap(words[1], words[2].Split(' ')[0], words[2].Contains(' ') ? words[2].Substring(words[2].IndexOf(' ') + 1) : null); break;
                case "send": string[] rest = words[2].Split(' ', 2); Send(words[1], rest[0], rest.Length > 1 ? rest[1] : ""); break;
                case "type": At(words[1]).GetComponent<InputField>().text = words.Length > 2 ? words[2] : ""; break;
                case "key": Input.Press(Enum.Parse<KeyCode>(words[1], true)); EngineLoop.RunFrame(); break;
                case "wait": EngineLoop.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture)); break;
                case "show": Console.Write(Show(words.Length > 1 ? line.Trim().Substring(5).Trim() : null)); break;
                case "quit": return false;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (QuitException) { throw; }
        catch (Exception e) when (!(e is QuitException))
        {
            Console.WriteLine("error: " + e.Message);
            Debug.LogError(e);
        }
        return true;
    }

    // What a button does: the public method on the component that has it, then one frame.
    public static void Tap(string path, string method, string arg = null)
    {
        GameObject go = At(path);
        foreach (Component c in go.GetComponents<Component>())
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == method && (arg == null ? x.GetParameters().Length == 0
                    : x.GetParameters().Length == 1 && buttonArgs.Contains(x.GetParameters()[0].ParameterType)));
            if (m == null) continue;
            object[] args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            EngineLoop.RunFrame();
            return;
        }
        throw new MissingMethodException($"no component of {path} has {method}");
    }

    // What Java's UnitySendMessage does: the method by name, private too, on the components of the
    // root object with that name, with one string; nothing when there is no such object.
    public static void Send(string root, string method, string arg)
    {
        GameObject go = SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault(r => r.name == root);
        foreach (Component c in go?.GetComponents<Component>() ?? new Component[0])
            c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, new[] { typeof(string) })?.Invoke(c, new object[] { arg });
        EngineLoop.RunFrame();
    }

    // The argument types that a Unity button can pass.
    static readonly Type[] buttonArgs = { typeof(int), typeof(float), typeof(string), typeof(bool) };

    static object Convert(string arg, Type type) => System.Convert.ChangeType(arg, type, System.Globalization.CultureInfo.InvariantCulture);

    static bool Exists(string path) { try { At(path); return true; } catch (ArgumentException) { return false; } }

    // The object at a path of names from a root: Canvas/page_intro. name[i] is the i-th child of
    // that name, from 0, in the order `show` lists them (a list's rows are copies with one name).
    public static GameObject At(string path)
    {
        string[] names = path.Split('/');
        Transform t = SceneManager.GetActiveScene().GetRootGameObjects().FirstOrDefault(r => r.name == names[0])?.transform;
        foreach (string name in names.Skip(1))
        {
            var m = System.Text.RegularExpressions.Regex.Match(name, @"^(.*)\[(\d+)\]$");
            string n = m.Success ? m.Groups[1].Value : name;
            t = t?.Cast<Transform>().Where(c => c.name == n).Skip(m.Success ? int.Parse(m.Groups[2].Value) : 0).FirstOrDefault();
        }
        if (t == null) throw new ArgumentException("no object " + path);
        return t.gameObject;
    }

    // PATH (default: every root) and the active objects under it, indented, each Text's text after its name.
    public static string Show(string path)
    {
        var sb = new StringBuilder();
        foreach (var go in path == null ? SceneManager.GetActiveScene().GetRootGameObjects().Where(r => r.activeSelf).ToArray() : new[] { At(path) })
            Print(go.transform, 0, sb);
        return sb.ToString();
    }

    static void Print(Transform t, int depth, StringBuilder sb)
    {
        sb.Append(' ', depth * 2).Append(t.name);
        foreach (var c in t.gameObject.GetComponents<Component>())
            if (c is Text text) sb.Append(": ").Append(text.text.Replace("\n", "\\n"));
        sb.AppendLine();
        foreach (Transform child in t)
            if (child.gameObject.activeSelf) Print(child, depth + 1, sb);
    }
}
