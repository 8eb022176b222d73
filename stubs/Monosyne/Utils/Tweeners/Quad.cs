// Stand-in for the Monosyne engine's quadratic easing (Monosyne.Utils.Tweeners.Quad): for a time part t from 0 to 1.
namespace Monosyne.Utils.Tweeners
{
    public static class Quad
    {
        public static float EaseInOnUnitInterval(float t) => t * t;

        /// <summary>EaseInOnUnitInterval as a delegate, for the actions' time functions.</summary>
        public static readonly System.Func<float, float> EaseInOnUnitIntervalDelegate = EaseInOnUnitInterval;
    }
}
