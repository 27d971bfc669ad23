// Stand-in for the DOTween tween library (DG.Tweening): DOMove moves a transform in a straight
// line to the target over the duration, in scaled time, advanced by the stand-in engine's frames.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOMove(this Transform target, Vector3 endValue, float duration, bool snapping)
        {
            Vector3 start = target.position;
            float elapsed = 0;
            Engine.tweens.Add(() =>
            {
                elapsed += Time.deltaTime;
                Vector3 position = Vector3.Lerp(start, endValue, elapsed / duration);
                target.position = snapping ? new Vector3(MathF.Round(position.x), MathF.Round(position.y), MathF.Round(position.z)) : position;
                return elapsed < duration;
            });
        }
    }
}
