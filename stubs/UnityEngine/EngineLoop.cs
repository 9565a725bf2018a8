// Stand-in for Unity's player loop: frames of 0.02 s of simulated time (keys, FixedUpdate, Update,
// coroutines, tweens, animations), with Time, Input and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float FrameSeconds = 0.02f;
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(float at, Action act)> timers = new List<(float, Action)>();

        // Runs an action at the start of the next frame (a service's callback).
        public static void NextFrame(Action act) => timers.Add((Time.time, act));

        public static void RunFrame()
        {
            Time.time += FrameSeconds;
            foreach (var t in timers.ToArray())
                if (t.at < Time.time) { timers.Remove(t); t.act(); }
            // FixedUpdate runs exactly once a frame here, where Unity runs it zero or more times a
            // frame on its own fixed timestep.
            Behaviours("FixedUpdate");
            Behaviours("Update");
            foreach (var c in routines.ToArray())
                if (!c.done && c.resumeAt <= Time.time) Step(c);
            LeanTween.Advance();
            Spine.AnimationState.Advance();
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - FrameSeconds / 2; t += FrameSeconds) RunFrame();
        }

        static void Behaviours(string method)
        {
            foreach (var go in GameObject.All())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (var c in go.Components)
                {
                    if (!(c is MonoBehaviour m) || !m.enabled || m.destroyed || !go.activeInHierarchy) continue;
                    if (!m.started) { m.started = true; m.Call("Start"); }
                    m.Call(method);
                }
            }
        }

        // Forgets every coroutine and timer: the scene is being loaded again.
        internal static void Reset()
        {
            routines.Clear();
            timers.Clear();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator body)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(body);
            routines.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(Coroutine c) { if (c != null) { c.done = true; routines.Remove(c); } }

        // Runs the body up to its next yield; a coroutine on a hidden object still runs.
        static void Step(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                if (c.owner.destroyed) break;
                var top = c.stack.Peek();
                if (!top.MoveNext()) { c.stack.Pop(); continue; }
                switch (top.Current)
                {
                    case WaitForSeconds w: c.resumeAt = Time.time + w.seconds - FrameSeconds / 2; return;
                    case IEnumerator nested: c.stack.Push(nested); continue;
                    case Coroutine other: if (!other.done) { c.stack.Push(WaitFor(other)); return; } continue;
                    default: c.resumeAt = Time.time + FrameSeconds / 2; return;
                }
            }
            Stop(c);
        }

        static IEnumerator WaitFor(Coroutine other)
        {
            while (!other.done) yield return null;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float resumeAt;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed at FrameSeconds, where Unity's deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => EngineLoop.FrameSeconds;
    }

    /// <summary>
    /// Only a few of Unity's key codes exist here; those present keep Unity's values.
    /// </summary>
    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        // A key pressed and released within the next frame.
        public static void Press(KeyCode key) { down.Add(key); up.Add(key); }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }
}
