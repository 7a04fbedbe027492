// Stand-in for DOTween (not DOTween): each tween sets its end value at once; the ease changes nothing.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only four eases exist here; DOTween's Ease has many more.
    /// </summary>
    public enum Ease { OutBack, OutCubic, InBack, InOutBack }

    public class Tweener
    {
    }

    public static class ShortcutExtensions
    {
        static readonly Tweener done = new Tweener();

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) { Vector3 p = t.localPosition; p.x = endValue; t.localPosition = p; return done; }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) { Vector3 p = t.localPosition; p.y = endValue; t.localPosition = p; return done; }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration) { Vector3 p = t.position; p.y = endValue; t.position = p; return done; }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) { t.localPosition = endValue; return done; }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) { t.localScale = endValue; return done; }

        public static Tweener DOBlendableLocalMoveBy(this Transform t, Vector3 byValue, float duration) { t.localPosition = t.localPosition + byValue; return done; }

        public static Tweener DOFade(this AudioSource a, float endValue, float duration) { a.volume = endValue; return done; }

        // Every tween here has ended at once: none is left to kill or complete.
        public static int DOKill(this Component t, bool complete) { return 0; }

        public static Tweener SetEase(this Tweener t, Ease ease) { return t; }

        public static Tweener SetEase(this Tweener t, Ease ease, float overshoot) { return t; }
    }
}
