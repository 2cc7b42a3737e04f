// Stand-in for DOTween (DG.Tweening): sequences of rotation tweens in scaled time, driven by a
// behaviour on a DontDestroyOnLoad object made on first use.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// The stub offers only these two modes; DOTween's RotateMode also has WorldAxisAdd and
    /// LocalAxisAdd.
    /// </summary>
    public enum RotateMode
    {
        Fast,
        FastBeyond360
    }

    public abstract class Tween
    {
        internal float duration;
        internal float elapsed;
        internal int loops = 1;
        internal int completedLoops;
        internal bool playing = true;
        internal bool killed;
        internal TweenCallback onKill;

        internal abstract void Apply(float time);

        public bool IsPlaying()
        {
            return playing && !killed;
        }

        public void Play()
        {
            playing = true;
        }

        /// <summary>
        /// complete jumps to the end first; OnKill is called either way.
        /// </summary>
        public void Kill(bool complete = false)
        {
            if (killed)
            {
                return;
            }

            if (complete)
            {
                Apply(duration);
            }

            killed = true;
            DOTween.Tweens.Remove(this);
            if (onKill != null)
            {
                onKill();
            }
        }

        /// <summary>
        /// Loops restart from the start; -1 loops forever.
        /// </summary>
        internal void Advance(float deltaTime)
        {
            elapsed += deltaTime;
            while (duration > 0 && elapsed >= duration)
            {
                completedLoops++;
                if (loops >= 0 && completedLoops >= loops)
                {
                    Kill(true);
                    return;
                }

                elapsed -= duration;
            }

            Apply(elapsed);
        }
    }

    public sealed class Tweener : Tween
    {
        internal System.Action<float> setter;

        internal override void Apply(float time)
        {
            // Progress here is linear with no easing, whereas DOTween eases tweens with OutQuad by
            // default.
            setter(duration > 0 ? Mathf.Clamp01(time / duration) : 1f);
        }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<Tween> items = new List<Tween>();

        public Sequence Append(Tween tween)
        {
            DOTween.Tweens.Remove(tween);
            items.Add(tween);
            duration += tween.duration;
            return this;
        }

        internal override void Apply(float time)
        {
            foreach (var item in items)
            {
                item.Apply(Mathf.Clamp(time, 0, item.duration));
                time -= item.duration;
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> Tweens = new List<Tween>();
        private static GameObject driver;

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            if (driver == null)
            {
                driver = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(driver);
                driver.AddComponent<DOTweenComponent>();
            }

            Tweens.Add(tween);
            return tween;
        }

        internal static void Reset()
        {
            Tweens.Clear();
            driver = null;
        }
    }

    internal sealed class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            foreach (var tween in DOTween.Tweens.ToArray())
            {
                if (tween.IsPlaying())
                {
                    tween.Advance(Time.deltaTime);
                }
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T tween, int loops) where T : Tween
        {
            tween.loops = loops;
            return tween;
        }

        public static T OnKill<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onKill = action;
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Fast takes the shortest way; FastBeyond360 turns through the Euler difference, so -360
        /// is a whole turn.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            var start = target.rotation;
            var startEuler = start.eulerAngles;
            var end = Quaternion.Euler(endValue);
            var tween = new Tweener { duration = duration };
            tween.setter = f => target.rotation = mode == RotateMode.Fast
                ? Quaternion.Slerp(start, end, f)
                : Quaternion.Euler(startEuler + (endValue - startEuler) * f);
            return DOTween.Add(tween);
        }
    }
}
