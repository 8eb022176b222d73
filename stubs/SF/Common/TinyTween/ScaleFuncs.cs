// Stand-in for the framework's tween library (SF.Common.TinyTween.ScaleFuncs): easing curves mapping progress 0..1.
using System;

namespace SF.Common.TinyTween
{
    public static class ScaleFuncs
    {
        /// <summary>Quintic ease in for the first half, ease out for the second.</summary>
        /// <summary>Eases in and out along a square curve (125/Saga's clouds).</summary>
        public static readonly Func<float, float> QuadraticEaseInOut = t =>
            t < 0.5f ? 2 * t * t : 1 - (float)Math.Pow(-2 * t + 2, 2) / 2;

        public static readonly Func<float, float> QuinticEaseInOut = t =>
        {
            if (t < 0.5f)
            {
                return 16f * t * t * t * t * t;
            }

            var f = 2f * t - 2f;
            return 0.5f * f * f * f * f * f + 1f;
        };
    }
}
