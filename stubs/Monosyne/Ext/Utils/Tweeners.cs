// Stand-in for the Monosyne engine's easing functions (Monosyne.Ext.Utils.Tweeners, where its callers find it): for a time part t from 0 to 1, the
// value from start to start + change along the curve.
using System;

namespace Monosyne.Ext.Utils
{
    public static class Tweeners
    {
        public static class Cubic
        {
            public static float EaseOut(float t, float start, float change)
            {
                var u = t - 1f;
                return change * (u * u * u + 1f) + start;
            }
        }

        public static class Sine
        {
            public static float EaseOut(float t, float start, float change) =>
                change * (float)Math.Sin(t * Math.PI / 2) + start;
        }
    }
}
