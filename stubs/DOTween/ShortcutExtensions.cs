// Stands in for DOTween's shortcut extensions on Transform, RectTransform, CanvasGroup and Image (working replacement).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = target.localScale, to = Vector3.one * endValue;
            // Progress p is applied linearly in this stub, whereas DOTween eases tweens by default
            // (OutQuad).
            return DOTweenRunner.Add(target, duration, p => target.localScale = Vector3.Lerp(from, to, p));
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.position;
            return DOTweenRunner.Add(target, duration, p => target.position = Vector3.Lerp(from, endValue, p));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.y;
            return DOTweenRunner.Add(target, duration, p =>
            {
                Vector3 v = target.localPosition;
                v.y = Mathf.Lerp(from, endValue, p);
                target.localPosition = v;
            });
        }

        // Fast: the shortest way round.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            Quaternion from = target.localRotation, to = Quaternion.Euler(endValue);
            return DOTweenRunner.Add(target, duration, p => target.localRotation = Quaternion.Slerp(from, to, p));
        }

        // Jumps the local position about its start by up to strength (fading out if asked); ends back at the start.
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping, bool fadeOut = true)
        {
            // vibrato, randomness and snapping are ignored here, and a fresh random offset is
            // drawn each frame; DOTween uses these arguments to shape the shake.
            Vector3 from = target.localPosition;
            return DOTweenRunner.Add(target, duration, p =>
            {
                float k = p >= 1f ? 0f : fadeOut ? 1f - p : 1f;
                target.localPosition = from + new Vector3(strength.x * Random.Range(-1f, 1f), strength.y * Random.Range(-1f, 1f), strength.z * Random.Range(-1f, 1f)) * k;
            });
        }

        public static void DOKill(this Component target)
        {
            DOTweenRunner.Kill(target);
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = target.alpha;
            return DOTweenRunner.Add(target, duration, p => target.alpha = Mathf.Lerp(from, endValue, p));
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            Color from = target.color;
            return DOTweenRunner.Add(target, duration, p => target.color = new Color(
                Mathf.Lerp(from.r, endValue.r, p), Mathf.Lerp(from.g, endValue.g, p), Mathf.Lerp(from.b, endValue.b, p), Mathf.Lerp(from.a, endValue.a, p)));
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            float from = target.anchoredPosition.y;
            return DOTweenRunner.Add(target, duration, p => target.anchoredPosition = new Vector2(target.anchoredPosition.x, Mathf.Lerp(from, endValue, p)));
        }

        public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, Vector2 strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            // As above, vibrato, randomness and snapping are ignored here.
            Vector2 from = target.anchoredPosition;
            return DOTweenRunner.Add(target, duration, p =>
            {
                float k = p >= 1f ? 0f : fadeOut ? 1f - p : 1f;
                target.anchoredPosition = from + new Vector2(strength.x * Random.Range(-1f, 1f), strength.y * Random.Range(-1f, 1f)) * k;
            });
        }
    }
}
