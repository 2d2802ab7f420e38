// Stand-in for DOTween (DG.Tweening): each DO... shortcut starts a linear tween at once, from the
// current value to the end value over the duration, advanced by Engine every frame. At the end
// the value is exactly the end value and the OnComplete callback runs once; a tween whose object
// is destroyed stops without it.
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public enum Ease { Linear }

    public class Tween
    {
        readonly Object target;
        readonly float duration;
        readonly Action<float> apply;
        readonly bool realTime;
        float elapsed;
        bool ended;
        Action onComplete;

        public Ease ease;

        internal Tween(Object target, float duration, Action<float> apply, bool realTime = false)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            this.realTime = realTime;
            Engine.tickers.Add(Tick);
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>
        /// Only stores the ease: Tick interpolates linearly whatever is set, unlike DOTween, which
        /// shapes the progress by the chosen ease.
        /// </summary>
        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public YieldInstruction WaitForCompletion() => new YieldInstruction { until = () => ended };

        bool Tick(float scaled, float real)
        {
            if (!target)
                return ended = true;
            elapsed += realTime ? real : scaled;
            // Frame times are summed in floats, so a hair short of the duration counts as the end.
            float k = duration > 0 && elapsed / duration < 0.9999f ? elapsed / duration : 1f;
            apply(k);
            if (k < 1f)
                return false;
            ended = true;
            onComplete?.Invoke();
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        static readonly System.Random random = new System.Random();

        static Vector3 Between(Vector3 from, Vector3 to, float k) => from + (to - from) * k;

        static float Between(float from, float to, float k) => from + (to - from) * k;

        public static Tween DOLocalRotate(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 from = t.localEulerAngles;
            return new Tween(t, duration, k => t.localEulerAngles = Between(from, endValue, k));
        }

        public static Tween DORotate(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 from = t.eulerAngles;
            return new Tween(t, duration, k => t.eulerAngles = Between(from, endValue, k));
        }

        /// <summary>
        /// snapping is ignored here, while DOTween snaps the moved values to whole numbers when it
        /// is true.
        /// </summary>
        public static Tween DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = t.position;
            return new Tween(t, duration, k => t.position = Between(from, endValue, k));
        }

        public static Tween DOMoveZ(this Transform t, float endValue, float duration)
        {
            Vector3 from = t.position;
            return new Tween(t, duration, k => t.position = new Vector3(from.x, from.y, Between(from.z, endValue, k)));
        }

        public static Tween DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            Vector3 from = t.localPosition;
            return new Tween(t, duration, k => t.localPosition = new Vector3(from.x, Between(from.y, endValue, k), from.z));
        }

        public static Tween DOScale(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 from = t.localScale;
            return new Tween(t, duration, k => t.localScale = Between(from, endValue, k));
        }

        public static Tween DOScaleY(this Transform t, float endValue, float duration)
        {
            Vector3 from = t.localScale;
            return new Tween(t, duration, k => t.localScale = new Vector3(from.x, Between(from.y, endValue, k), from.z));
        }

        /// <summary>Moves the object randomly within strength; at the end it is back where it was.</summary>
        public static Tween DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10,
            float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 from = t.localPosition;
            Func<float> shake = () => ((float)random.NextDouble() * 2 - 1) * strength;
            // vibrato, randomness and fadeOut are ignored: each frame picks a fresh offset of up
            // to strength on every axis at full size, where DOTween uses them for the shake's
            // frequency, spread and fade.
            return new Tween(t, duration, k => t.localPosition = k < 1 ? from + new Vector3(shake(), shake(), shake()) : from);
        }

        public static Tween DOFillAmount(this Image image, float endValue, float duration)
        {
            float from = image.fillAmount;
            return new Tween(image, duration, k => image.fillAmount = Between(from, endValue, k));
        }

        public static Tween DOValue(this Slider slider, float endValue, float duration, bool snapping = false)
        {
            float from = slider.value;
            return new Tween(slider, duration, k => slider.value = Between(from, endValue, k));
        }

        public static Tween DOFade(this Material material, float endValue, float duration)
        {
            float from = material.color.a;
            return new Tween(material, duration, k => material.color.a = Between(from, endValue, k));
        }

        public static Tween DOTiling(this Material material, Vector2 endValue, float duration)
        {
            Vector2 from = material.mainTextureScale;
            return new Tween(material, duration, k => material.mainTextureScale =
                new Vector2(Between(from.x, endValue.x, k), Between(from.y, endValue.y, k)));
        }
    }
}
