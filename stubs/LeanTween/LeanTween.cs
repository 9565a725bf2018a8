// Stand-in for the LeanTween library: tweens over simulated time that move or scale a transform
// each frame and run their onComplete at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal GameObject target;
    internal Func<float, Vector3> at;
    internal Action<Vector3> apply;
    internal float duration, elapsed;
    internal Func<float, float> ease = t => t;
    internal Action onComplete;

    public LTDescr setEaseOutBack() { ease = t => { t -= 1; return 1 + t * t * (2.70158f * t + 1.70158f); }; return this; }
    public LTDescr setEaseInOutSine() { ease = t => -0.5f * ((float)Math.Cos(Math.PI * t) - 1); return this; }
    public LTDescr setEaseOutSine() { ease = t => (float)Math.Sin(t * Math.PI / 2); return this; }
    // The sprite is not turned to face the path: nothing is drawn.
    public LTDescr setOrientToPath2d(bool doesOrient) => this;
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Add(GameObject go, float time, Func<float, Vector3> at, Action<Vector3> apply)
    {
        var d = new LTDescr { target = go, duration = time, at = at, apply = apply };
        tweens.Add(d);
        return d;
    }

    public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
    {
        Vector3 from = go.transform.localPosition;
        return Add(go, time, t => Vector3.Lerp(from, to, t), v => go.transform.localPosition = v);
    }

    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        Vector3 from = go.transform.localScale;
        return Add(go, time, t => Vector3.Lerp(from, to, t), v => go.transform.localScale = v);
    }

    // The first and last points are control points: the path runs through the ones between.
    public static LTDescr moveSplineLocal(GameObject go, Vector3[] path, float time)
    {
        var points = (Vector3[])path.Clone();
        int segments = points.Length - 3;
        return Add(go, time, t =>
        {
            float s = Math.Clamp(t, 0f, 1f) * segments;
            int i = Math.Min((int)s, segments - 1);
            return Vector3.Lerp(points[1 + i], points[2 + i], s - i);
        }, v => go.transform.localPosition = v);
    }

    public static void cancel(GameObject go) => tweens.RemoveAll(d => d.target == (object)go);
    public static bool isTweening(GameObject go) => tweens.Exists(d => d.target == (object)go);

    // One frame of every tween; a tween whose object is gone is dropped.
    internal static void Advance()
    {
        foreach (var d in tweens.ToArray())
        {
            if (!tweens.Contains(d)) continue;
            if (d.target == null) { tweens.Remove(d); continue; }
            d.elapsed += Time.deltaTime;
            float t = Math.Min(1f, d.elapsed / d.duration);
            d.apply(d.at(t >= 1f ? 1f : d.ease(t)));
            if (t >= 1f) { tweens.Remove(d); d.onComplete?.Invoke(); }
        }
    }
}
