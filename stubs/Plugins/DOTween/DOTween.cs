// Stand-in for Demigiant's DOTween shortcut extensions: transform.DOMove adds a tween component that moves the transform over the duration in the frame loop.
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener : MonoBehaviour
    {
        Vector3 from, to;
        float duration, elapsed;

        public void Begin(Vector3 endValue, float time)
        {
            from = transform.position;
            to = endValue;
            duration = time;
            elapsed = 0f;
            enabled = true;
            if (duration <= 0f) Finish();
        }

        void Update()
        {
            elapsed += Time.deltaTime;
            if (elapsed >= duration) { Finish(); return; }
            float t = elapsed / duration;
            transform.position = from + (to - from) * t;
        }

        void Finish()
        {
            transform.position = to;
            enabled = false;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            // One component is reused per transform, so a new DOMove replaces a running one, where
            // DOTween would start a second tween.
            Tweener tween = target.GetComponent<Tweener>();
            if (tween == null) tween = target.gameObject.AddComponent<Tweener>();
            tween.Begin(endValue, duration);
            return tween;
        }
    }
}
