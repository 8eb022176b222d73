// Stand-in for the Monosyne engine's math helpers.
using System;

namespace Monosyne.Utils
{
    public static class MathHelper
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));

        public static float ToDegrees(this float radians) => (float)(radians * 180.0 / Math.PI);
    }
}
