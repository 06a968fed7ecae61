// Stand-in for DOTween (DG.Tweening), a small working replacement: only the members that the game's
// scripts call. Each tween moves its transform from its value when the tween starts to the end value
// over the duration, on the engine stand-in's frames, then calls its OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear
    }

    public abstract class Tween
    {
        internal TweenCallback onComplete;
        internal int loops = 1;

        internal abstract bool Dead { get; }

        /// <summary>Plays one pass; true once it has reached its end.</summary>
        internal abstract bool Pass(float dt);

        internal abstract void Restart();

        /// <summary>True once every loop has played and OnComplete has been called.</summary>
        internal bool Update(float dt)
        {
            if (!Pass(dt))
            {
                return false;
            }
            if (loops < 0 || --loops > 0)
            {
                Restart();
                return false;
            }
            if (onComplete != null)
            {
                onComplete();
            }
            return true;
        }
    }

    public class Tweener : Tween
    {
        private readonly Transform target;
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private readonly Func<Vector3, Vector3> endOf;
        private readonly float duration;
        private Vector3 start, end;
        private float elapsed = -1;

        internal Tweener(Transform target, Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, Vector3> endOf, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endOf = endOf;
            this.duration = duration;
            DOTween.Play(this);
        }

        internal override bool Dead
        {
            get { return target == null; }
        }

        internal override bool Pass(float dt)
        {
            if (elapsed < 0)
            {
                start = getter();
                end = endOf(start);
                elapsed = 0;
            }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            setter(Vector3.Lerp(start, end, t));
            return t >= 1;
        }

        internal override void Restart()
        {
            elapsed = -1;
        }
    }

    /// <summary>Plays its tweens one after another.</summary>
    public class Sequence : Tween
    {
        private readonly List<Tween> tweens = new List<Tween>();
        private int index;

        internal override bool Dead
        {
            get { return index < tweens.Count && tweens[index].Dead; }
        }

        public Sequence Append(Tween t)
        {
            DOTween.playing.Remove(t);
            tweens.Add(t);
            return this;
        }

        internal override bool Pass(float dt)
        {
            if (index < tweens.Count && tweens[index].Update(dt))
            {
                index++;
            }
            return index >= tweens.Count;
        }

        internal override void Restart()
        {
            index = 0;
            foreach (Tween t in tweens)
            {
                t.loops = 1;
                t.Restart();
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> playing = new List<Tween>();
        private static DOTweenRunner runner;

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Play(s);
            return s;
        }

        internal static void Play(Tween t)
        {
            playing.Add(t);
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenRunner>();
            }
        }
    }

    /// <summary>Steps the playing tweens each frame.</summary>
    internal class DOTweenRunner : MonoBehaviour
    {
        void Update()
        {
            foreach (Tween t in DOTween.playing.ToArray())
            {
                bool done = true;
                try
                {
                    done = !DOTween.playing.Contains(t) || t.Dead || t.Update(Time.deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                if (done)
                {
                    DOTween.playing.Remove(t);
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => target.localPosition, v => target.localPosition = v, s => new Vector3(s.x, endValue, s.z), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.position, v => target.position = v, s => endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, () => target.localScale, v => target.localScale = v, s => new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => target.localEulerAngles, v => target.localEulerAngles = v, s => endValue, duration);
        }
    }
}
