// Stand-in for the Monosyne engine's elastic easing (Monosyne.Utils.Tweeners.Elastic): for a time part t from 0 to 1, a
// value from 0 to 1 that springs past 1 and settles, the spring's period given.
using System;

namespace Monosyne.Utils.Tweeners
{
    public static class Elastic
    {
        public static float EaseOutOnUnitInterval(float t, float period)
        {
            if (t <= 0f)
                return 0f;
            if (t >= 1f)
                return 1f;
            var shift = period / 4f;
            return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - shift) * (2 * Math.PI) / period) + 1);
        }
    }
}
