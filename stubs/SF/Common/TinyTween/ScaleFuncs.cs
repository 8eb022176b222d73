// Stand-in for the framework's tween library (SF.Common.TinyTween.ScaleFuncs): easing curves mapping progress 0..1.
using System;

namespace SF.Common.TinyTween
{
    public static class ScaleFuncs
    {
        /// <summary>Quintic ease in for the first half, ease out for the second.</summary>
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
