// Stand-in for DOTween (DG.Tweening): the shortcuts the scripts call, Transform.DOScale, tweened for
// real over the engine's frames by a runner object, with the Ease curves it names, and DOKill.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only five of DOTween's eases are here, so InQuad, OutQuad and InOutQuad have other numeric
    /// values than in DOTween, which lists the sine eases between Linear and InQuad.
    /// </summary>
    public enum Ease
    {
        Unset,
        Linear,
        InQuad,
        OutQuad,
        InOutQuad
    }

    public abstract class Tween
    {
        public Ease ease = Ease.OutQuad;
        public float duration;
        public float elapsed;
        public bool isComplete;
        internal object target;

        // Advances by deltaTime; returns false once finished or its target is gone.
        internal abstract bool Step(float deltaTime);

        internal float Progress()
        {
            float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var tween = new TweenerCore<Vector3, Vector3, VectorOptions>(
                () => target.localScale, v => target.localScale = v, endValue, duration, () => target != null);
            tween.target = target;
            TweenRunner.Add(tween);
            return tween;
        }

        // Kills the target's running tweens where they stand; returns how many were killed.
        public static int DOKill(this Component target)
        {
            return TweenRunner.Kill(target);
        }
    }

    /// <summary>Drives the running tweens from the engine's frame loop.</summary>
    public class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (instance == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            instance.tweens.Add(tween);
        }

        internal static int Kill(object target)
        {
            return instance == null ? 0 : instance.tweens.RemoveAll(t => t.target == target);
        }

        void Update()
        {
            float dt = Time.deltaTime;
            for (int i = tweens.Count - 1; i >= 0; i--)
            {
                if (!tweens[i].Step(dt)) tweens.RemoveAt(i);
            }
        }
    }
}

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        readonly System.Func<Vector3> getter;
        readonly System.Action<Vector3> setter;
        readonly System.Func<bool> alive;
        readonly Vector3 endValue;
        Vector3 startValue;
        bool started;

        internal TweenerCore(System.Func<Vector3> getter, System.Action<Vector3> setter, Vector3 endValue, float duration, System.Func<bool> alive)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.alive = alive;
        }

        internal override bool Step(float deltaTime)
        {
            if (!alive()) return false;
            if (!started)
            {
                startValue = getter();
                started = true;
            }
            elapsed += deltaTime;
            setter(startValue + (endValue - startValue) * Progress());
            isComplete = elapsed >= duration;
            return !isComplete;
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions
    {
    }
}

namespace DG.Tweening.Core.Enums
{
    public enum UpdateNotice
    {
        None
    }
}
