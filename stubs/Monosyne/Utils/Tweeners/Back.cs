// Stand-in for the Monosyne engine's back easing (Monosyne.Utils.Tweeners.Back): for a time part t from 0 to 1, the value
// from start to start + change, overshooting a little at both ends.
namespace Monosyne.Utils.Tweeners
{
    public static class Back
    {
        private const float Overshoot = 1.70158f * 1.525f;

        public static float EaseInOut(float t, float start, float change)
        {
            t *= 2f;
            if (t < 1f)
                return change / 2f * (t * t * ((Overshoot + 1f) * t - Overshoot)) + start;
            t -= 2f;
            return change / 2f * (t * t * ((Overshoot + 1f) * t + Overshoot) + 2f) + start;
        }
    }
}
