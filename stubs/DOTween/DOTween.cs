// Stand-in for DOTween (DG.Tweening), only what the game calls: DOMove, DOPath, DOScale and DOKill on a
// Transform, OnComplete and SetLoops, and the DOTweenPath component. Tweens really move their transform
// in game time, with DOTween's default ease (out quad); they end when killed or when their object is
// destroyed.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Full3D }

    public enum LoopType { Restart, Yoyo }

    public class Tween
    {
        internal readonly Transform target;
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        int loops = 1, done;
        LoopType loopType;
        TweenCallback onComplete;
        internal bool killed;

        internal Tween(Transform target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            DOTweenComponent.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>-1 loops for ever.</summary>
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        internal void Update(float deltaTime)
        {
            elapsed += deltaTime;
            while (elapsed >= duration)
            {
                done++;
                if (loops != -1 && done >= loops)
                {
                    apply(loopType == LoopType.Yoyo && done % 2 == 0 ? 0 : 1);
                    killed = true;
                    onComplete?.Invoke();
                    return;
                }
                if (duration <= 0) break;
                elapsed -= duration;
            }
            float t = duration <= 0 ? 1 : elapsed / duration;
            if (loopType == LoopType.Yoyo && done % 2 == 1) t = 1 - t;
            apply(1 - (1 - t) * (1 - t));
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored; in DOTween, true rounds the moved values to whole numbers.
        /// </summary>
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = target.position;
            return new Tween(target, duration, t => target.position = start + (endValue - start) * t);
        }

        /// <summary>From the current position through each waypoint in turn.</summary>
        public static Tween DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            var points = new List<Vector3> { target.position };
            points.AddRange(path);
            var wayPath = new Path(pathType, points.ToArray());
            return new Tween(target, duration, t => target.position = wayPath.Evaluate(t));
        }

        public static Tween DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 start = target.localScale;
            return new Tween(target, duration, t => target.localScale = start + (Vector3.one * endValue - start) * t);
        }

        /// <summary>
        /// complete is ignored and the tweens just stop where they are. DOTween with complete true
        /// first moves each tween to its end and fires its OnComplete.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false) => DOTweenComponent.Kill(target);
    }

    public class DOTweenPath : MonoBehaviour
    {
        public List<Vector3> wps = new List<Vector3>();
    }
}

namespace DG.Tweening.Core
{
    /// <summary>Runs the tweens every frame in game time, from an object kept across scene loads.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent instance;

        internal static void Add(Tween tween)
        {
            if (instance == null)
            {
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(tween);
        }

        internal static int Kill(Component target)
        {
            int killed = 0;
            foreach (Tween tween in tweens)
                if (!tween.killed && ReferenceEquals(tween.target, target))
                {
                    tween.killed = true;
                    killed++;
                }
            return killed;
        }

        void Update()
        {
            foreach (Tween tween in tweens.ToArray())
                if (!tween.killed && tween.target == null) tween.killed = true;
                else if (!tween.killed) tween.Update(Time.deltaTime);
            tweens.RemoveAll(tween => tween.killed);
        }
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    /// <summary>A path through its points, straight or as a Catmull-Rom curve, timed by distance.</summary>
    public class Path
    {
        readonly PathType type;
        readonly Vector3[] points;
        readonly float[] distance;

        public Path(PathType type, Vector3[] points)
        {
            this.type = type;
            this.points = points;
            distance = new float[points.Length];
            for (int i = 1; i < points.Length; i++) distance[i] = distance[i - 1] + (points[i] - points[i - 1]).magnitude;
        }

        public Vector3 Evaluate(float t)
        {
            int last = points.Length - 1;
            float along = t * distance[last];
            int i = 0;
            while (i < last - 1 && distance[i + 1] < along) i++;
            if (last == 0) return points[0];
            float length = distance[i + 1] - distance[i];
            float u = length > 0 ? Math.Clamp((along - distance[i]) / length, 0, 1) : 1;
            Vector3 p1 = points[i], p2 = points[i + 1];
            if (type == PathType.Linear) return p1 + (p2 - p1) * u;
            Vector3 p0 = i > 0 ? points[i - 1] : p1, p3 = i + 2 <= last ? points[i + 2] : p2;
            return 0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (u * u) + (3 * p1 - p0 - 3 * p2 + p3) * (u * u * u));
        }
    }
}
