// Stand-in for the Monosyne engine's Bezier curve helpers: the point at fraction t of a quadratic or cubic curve.
namespace Monosyne.Ext
{
    public static class BezierInterpolations
    {
        public static class Quadratic
        {
            public static Vector2D CalculateBezierPoint(float t, Vector2D p0, Vector2D p1, Vector2D p2)
            {
                var u = 1 - t;
                return p0 * (u * u) + p1 * (2 * u * t) + p2 * (t * t);
            }
        }

        public static class Cubic
        {
            public static Vector2D CalculateBezierPoint(float t, Vector2D p0, Vector2D p1, Vector2D p2, Vector2D p3)
            {
                var u = 1 - t;
                return p0 * (u * u * u) + p1 * (3 * u * u * t) + p2 * (3 * u * t * t) + p3 * (t * t * t);
            }
        }
    }
}
