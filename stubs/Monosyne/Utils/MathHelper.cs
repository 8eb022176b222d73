// Stand-in for the Monosyne engine's math helpers.
using System;

namespace Monosyne.Utils
{
    public static class MathHelper
    {
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));

        public static int Clamp(int value, int min, int max) => Math.Max(min, Math.Min(max, value));

        /// <summary>The value kept between 0 and 1.</summary>
        public static float Clamp(float value) => Clamp(value, 0f, 1f);

        public static float ToDegrees(this float radians) => (float)(radians * 180.0 / Math.PI);

        public static float ToRadians(float degrees) => (float)(degrees * Math.PI / 180.0);

        /// <summary>The value at the part (0 to 1) of the way from one value to another, in a straight line.</summary>
        public static double LinearInterpolation(double from, double to, float part) => from + (to - from) * part;

        public static float LinearInterpolation(float from, float to, float part) => from + (to - from) * part;

        /// <summary>The straight-line interpolation of floats, as an interpolating action's function.</summary>
        public static readonly Func<float, float, float, float> LinearFloatInterpolationDelegate = LinearInterpolation;
    }
}
