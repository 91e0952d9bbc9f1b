// Stand-in for DOTween (DG.Tweening): tweens of numbers, positions, scales and paths, advanced by the engine stand-in's frames (Host.Tweens).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad, Linear } // OutQuad: DOTween's default
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sideways2D }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal bool started, paused, lookAt;
        internal Ease ease;
        internal Action start;
        internal Action<Tween, float> apply;
    }

    // The DOTweenPath editor component: the scripts only look it up.
    public class DOTweenPath : MonoBehaviour { }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Host.Tweens += Step;
            Host.Resetting += tweens.Clear;
        }

        public static Tween To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float a = 0;
            return Add(null, duration, () => a = getter(), (t, p) => setter(a + (endValue - a) * p));
        }

        internal static Tween Add(UnityEngine.Object target, float duration, Action start, Action<Tween, float> apply)
        {
            var t = new Tween { target = target, duration = duration, start = start, apply = apply };
            tweens.Add(t);
            return t;
        }

        // One frame: each running tween moves on by dt (start values taken at its first step); finished ones and those of destroyed targets go.
        static void Step(float dt)
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.target is UnityEngine.Object o && o == null) { tweens.Remove(t); continue; }
                if (t.paused) continue;
                bool done = true;
                try
                {
                    if (!t.started) { t.started = true; t.start(); }
                    t.elapsed += dt;
                    float p = t.duration <= 0 ? 1 : Math.Min(1f, t.elapsed / t.duration);
                    done = p >= 1;
                    t.apply(t, t.ease == Ease.Linear ? p : p * (2 - p));
                }
                catch (Exception e) { Console.WriteLine("DOTween: " + e.GetType().Name + ": " + e.Message); }
                if (done) tweens.Remove(t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Tween F(Transform tr, Func<float> get, Action<float> set, float end, float d)
        {
            float a = 0;
            return DOTween.Add(tr, d, () => a = get(), (t, p) => set(a + (end - a) * p));
        }

        static Tween V(Transform tr, Func<Vector3> get, Action<Vector3> set, Vector3 end, float d)
        {
            Vector3 a = default;
            return DOTween.Add(tr, d, () => a = get(), (t, p) => set(a + (end - a) * p));
        }

        /// <summary>
        /// snapping is ignored by all four local moves here, whereas DOTween rounds the values to
        /// whole numbers when it is true.
        /// </summary>
        public static Tween DOLocalMoveX(this Transform tr, float end, float duration, bool snapping = false)
        {
            return F(tr, () => tr.localPosition.x, x => { var v = tr.localPosition; v.x = x; tr.localPosition = v; }, end, duration);
        }

        public static Tween DOLocalMoveY(this Transform tr, float end, float duration, bool snapping = false)
        {
            return F(tr, () => tr.localPosition.y, y => { var v = tr.localPosition; v.y = y; tr.localPosition = v; }, end, duration);
        }

        public static Tween DOLocalMoveZ(this Transform tr, float end, float duration, bool snapping = false)
        {
            return F(tr, () => tr.localPosition.z, z => { var v = tr.localPosition; v.z = z; tr.localPosition = v; }, end, duration);
        }

        public static Tween DOLocalMove(this Transform tr, Vector3 end, float duration, bool snapping = false)
        {
            return V(tr, () => tr.localPosition, v => tr.localPosition = v, end, duration);
        }

        public static Tween DOScale(this Transform tr, Vector3 end, float duration)
        {
            return V(tr, () => tr.localScale, v => tr.localScale = v, end, duration);
        }

        // Moves the world position from where it is through the waypoints at constant speed (straight lines between them).
        public static Tween DOPath(this Transform tr, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            // pathType, pathMode and resolution are ignored, so a CatmullRom path still runs in
            // straight lines here, whereas DOTween curves through the waypoints.
            var pts = new List<Vector3>();
            float len = 0;
            return DOTween.Add(tr, duration, () =>
            {
                pts.Add(tr.position);
                pts.AddRange(path);
                for (int i = 1; i < pts.Count; i++) len += Vector3.Distance(pts[i - 1], pts[i]);
            }, (t, p) =>
            {
                float d = p * len;
                for (int i = 1; i < pts.Count; i++)
                {
                    Vector3 a = pts[i - 1], b = pts[i];
                    float s = Vector3.Distance(a, b);
                    if (d > s && i < pts.Count - 1) { d -= s; continue; }
                    tr.position = s > 0 ? a + (b - a) * Math.Min(1f, d / s) : b;
                    // lookAhead is ignored: the target faces along the current segment, whereas
                    // DOTween aims at a point that fraction further along the path.
                    if (t.lookAt && s > 0) tr.LookAt(tr.position + (b - a));
                    break;
                }
            });
        }

        public static Tween SetEase(this Tween t, Ease ease) { t.ease = ease; return t; }

        // Turns the target to face along the path as it moves.
        public static Tween SetLookAt(this Tween t, float lookAhead) { t.lookAt = true; return t; }

        // As in DOTween, these do nothing on a null tween.
        public static Tween Pause(this Tween t) { if (t != null) t.paused = true; return t; }
        public static Tween Play(this Tween t) { if (t != null) t.paused = false; return t; }
    }
}
