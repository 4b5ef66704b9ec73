// Stand-in for DOTween (DG.Tweening): the DO* shortcuts that tween a component's position, rotation,
// scale or colour, and DOKill/DOPause for the tweens on a component.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Tweener To(object target, float duration, Func<Action<float>> setup)
        {
            Tweener t = new Tweener(target, duration, setup);
            DOTween.Add(t);
            return t;
        }

        static float L(float from, float to, float p) => from + (to - from) * p;

        static Vector3 L(Vector3 from, Vector3 to, float p) => new Vector3(L(from.x, to.x, p), L(from.y, to.y, p), L(from.z, to.z, p));

        static Color L(Color from, Color to, float p) => new Color(L(from.r, to.r, p), L(from.g, to.g, p), L(from.b, to.b, p), L(from.a, to.a, p));

        // The end angles moved next to the start ones, so each axis turns the short way.
        static Vector3 Near(Vector3 from, Vector3 to)
        {
            float N(float a, float b) => a + ((b - a) % 360f + 540f) % 360f - 180f;
            return new Vector3(N(from.x, to.x), N(from.y, to.y), N(from.z, to.z));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            To(target, duration, () => { Vector3 from = target.localScale; return p => target.localScale = L(from, endValue, p); });

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        /// <summary>
        /// snapping is ignored here and in the other overloads that take it, so positions stay
        /// fractional; DOTween rounds the tweened values to whole numbers when snapping is true.
        /// </summary>
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            To(target, duration, () =>
            {
                float from = target.localPosition.x;
                return p => { Vector3 v = target.localPosition; v.x = L(from, endValue, p); target.localPosition = v; };
            });

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            To(target, duration, () =>
            {
                float from = target.localPosition.y;
                return p => { Vector3 v = target.localPosition; v.y = L(from, endValue, p); target.localPosition = v; };
            });

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            To(target, duration, () =>
            {
                float from = target.position.y;
                return p => { Vector3 v = target.position; v.y = L(from, endValue, p); target.position = v; };
            });

        /// <summary>
        /// mode is ignored here and in DOLocalRotate, so the angles always take the short way;
        /// DOTween turns past 360 degrees for RotateMode.FastBeyond360 and adds to the current
        /// rotation for the Add modes.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            To(target, duration, () =>
            {
                Vector3 from = target.eulerAngles, to = Near(from, endValue);
                return p => target.eulerAngles = L(from, to, p);
            });

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            To(target, duration, () =>
            {
                Vector3 from = target.localEulerAngles, to = Near(from, endValue);
                return p => target.localEulerAngles = L(from, to, p);
            });

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            To(target, duration, () =>
            {
                float from = target.anchoredPosition.x;
                return p => target.anchoredPosition = new Vector2(L(from, endValue, p), target.anchoredPosition.y);
            });

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            To(target, duration, () =>
            {
                float from = target.anchoredPosition.y;
                return p => target.anchoredPosition = new Vector2(target.anchoredPosition.x, L(from, endValue, p));
            });

        public static Tweener DOMove(this Rigidbody2D target, Vector2 endValue, float duration, bool snapping = false) =>
            To(target, duration, () =>
            {
                Vector2 from = target.position;
                return p => target.position = new Vector2(L(from.x, endValue.x, p), L(from.y, endValue.y, p));
            });

        // Moves the camera to random points around where it stood (closer as it ends when fadeOut),
        // and puts it back at the end.
        public static Tweener DOShakePosition(this Camera target, float duration, float strength = 3f, int vibrato = 10, float randomness = 90f, bool fadeOut = true) =>
            To(target, duration, () =>
            {
                Transform tr = target.transform;
                Vector3 from = tr.position;
                return p =>
                {
                    // vibrato and randomness are ignored, and a fresh random offset is drawn on
                    // every update; DOTween uses vibrato to set how many shakes happen and
                    // randomness to set how far their direction may vary.
                    Vector2 r = p >= 1f ? Vector2.zero : UnityEngine.Random.insideUnitCircle * (strength * (fadeOut ? 1f - p : 1f));
                    tr.position = new Vector3(from.x + r.x, from.y + r.y, from.z);
                };
            });

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) =>
            To(target, duration, () => { Color from = target.color; return p => target.color = L(from, endValue, p); });

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            To(target, duration, () =>
            {
                float from = target.color.a;
                return p => { Color c = target.color; c.a = L(from, endValue, p); target.color = c; };
            });

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            To(target, duration, () => { Color from = target.color; return p => target.color = L(from, endValue, p); });

        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            To(target, duration, () =>
            {
                float from = target.color.a;
                return p => { Color c = target.color; c.a = L(from, endValue, p); target.color = c; };
            });

        // Kills the tweens on target (completing them first when complete); returns how many.
        public static int DOKill(this Component target, bool complete = false)
        {
            var found = DOTween.ByTarget(target);
            foreach (Tween t in found)
            {
                if (complete) t.Complete();
                t.active = false;
            }
            return found.Count;
        }

        public static int DOPause(this Component target)
        {
            var found = DOTween.ByTarget(target);
            foreach (Tween t in found) t.Pause();
            return found.Count;
        }
    }
}
