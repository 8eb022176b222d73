// Stand-in for the Monosyne engine's stretch arithmetic (Monosyne.Renderers.Stretch): the scale at which content of a
// size is drawn in a box by a stretch mode (None: as it is; Fill: each side to the box's; Uniform: the smaller ratio;
// UniformToFill/AspectFill: the larger), held to the direction (UpOnly: never below 1, DownOnly: never above 1). An
// empty content side is drawn as it is.
using System;

namespace Monosyne.Renderers
{
    public static class Stretch
    {
        public static Vector2D CalculateScale(StretchMode mode, StretchDirection direction, ref SizeF boxSize, ref SizeF contentSize)
        {
            var x = contentSize.Width > 0 ? boxSize.Width / contentSize.Width : 1f;
            var y = contentSize.Height > 0 ? boxSize.Height / contentSize.Height : 1f;
            switch (mode)
            {
                case StretchMode.Fill:
                    break;
                case StretchMode.Uniform:
                    x = y = Math.Min(x, y);
                    break;
                case StretchMode.UniformToFill:
                case StretchMode.AspectFill:
                    x = y = Math.Max(x, y);
                    break;
                default:
                    x = y = 1f;
                    break;
            }
            return new Vector2D(Held(x, direction), Held(y, direction));
        }

        private static float Held(float scale, StretchDirection direction) =>
            direction == StretchDirection.UpOnly ? Math.Max(scale, 1f) :
            direction == StretchDirection.DownOnly ? Math.Min(scale, 1f) : scale;
    }
}
