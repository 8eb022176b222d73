/*
 * Computes a Bezier control point from a start point, an end point and a parameter pair. The point
 * is placed at a fraction of the start-to-end distance, along a direction rotated from the
 * start-to-end direction by an angle in degrees. CorrectStartAngle gives the direction of the
 * chord in degrees, the offset is added and wrapped into (-180, 180], and the point is then found
 * either on an axis or by intersecting a line with a circle.
 */
using System;
using Monosyne;

namespace BRITEVEX.AnimationActions.Bezier
{
    public static class BezierMoveActionUtils
    {
        /// <summary>
        /// param.X scales the chord length and param.Y is the angular offset in degrees. For
        /// example, first (0,0), end (10,0) and param (0.5, 90) give start angle 0, length 10,
        /// middle angle 90 and middle length 5, which takes the axis branch and returns (0, 5).
        /// </summary>
        public static Vector2D GetMiddlePointsByParams(Vector2D firstPoint, Vector2D endPoint, Vector2D param)
        {
            var startAngle = CorrectStartAngle(firstPoint, endPoint);
            var totalLenght = Math.Sqrt((endPoint.X - firstPoint.X) * (endPoint.X - firstPoint.X) + (endPoint.Y - firstPoint.Y) * (endPoint.Y - firstPoint.Y));
            var middleAngle = startAngle + param.Y;
            // Keeps the angle in (-180, 180]; for example, start 135 plus offset 60 gives 195,
            // which becomes -165.
            if (middleAngle > 180)
            {
                middleAngle -= 360;
            }
            else if (middleAngle <= -180)
            {
                middleAngle += 360;
            }
            var middleLenght = totalLenght * param.X;
            // Angles of exactly 0, 90, -90 or 180 are handled separately because the tangent used
            // in CalculateMiddlePoint is undefined or degenerate there. The Double.Epsilon
            // tolerance makes this an effectively exact match.
            if (IsMiddleAngleLimited(middleAngle))
            {
                return CalculateLimitedMiddlePoint(firstPoint, middleAngle, middleLenght);
            }
            return CalculateMiddlePoint(firstPoint, middleAngle, middleLenght);
        }

        /// <summary>
        /// Math.Atan only returns -90..90 degrees, so vertical and horizontal chords are set
        /// directly, and results for leftward chords are moved into the correct half-plane below.
        /// </summary>
        private static double CorrectStartAngle(Vector2D firstPoint, Vector2D endPoint)
        {
            double startAngle;
            if (endPoint.X.Equals(firstPoint.X))
            {
                startAngle = endPoint.Y > firstPoint.Y ? 90 : -90;
            }
            else if (endPoint.Y.Equals(firstPoint.Y))
            {
                startAngle = endPoint.X > firstPoint.X ? 0 : 180;
            }
            else
            {
                startAngle = RadiansToDegrees(Math.Atan((endPoint.Y - firstPoint.Y) / (endPoint.X - firstPoint.X)));
            }


            // Leftward and upward, for example (0,0) to (-1,1): Atan gives -45, which becomes 135.
            // Leftward and downward, for example (0,0) to (-1,-1): Atan gives 45, which becomes
            // -135.
            if (startAngle < 0 && endPoint.X < firstPoint.X && firstPoint.Y < endPoint.Y)
            {
                startAngle = 180 + startAngle;
            }
            else if (firstPoint.Y > endPoint.Y && endPoint.X < firstPoint.X)
            {
                startAngle = startAngle - 180;
            }
            return startAngle;
        }

        /// <summary>
        /// Offsets the start point along the single axis that matches the angle; for example, angle
        /// -90 with length 5 from (2,3) gives (2,-2).
        /// </summary>
        private static Vector2D CalculateLimitedMiddlePoint(Vector2D firstPoint, double middleAngle, double middleLenght)
        {
            var result = new Vector2D(firstPoint.X, firstPoint.Y);
            if (Math.Abs(middleAngle - 90) < Double.Epsilon)
            {
                result.Y = (float)(firstPoint.Y + middleLenght);
            }
            if (Math.Abs(middleAngle + 90) < Double.Epsilon)
            {
                result.Y = (float)(firstPoint.Y - middleLenght);
            }
            if (Math.Abs(middleAngle - 180) < Double.Epsilon)
            {
                result.X = (float)(firstPoint.X - middleLenght);
            }
            if (Math.Abs(middleAngle) < Double.Epsilon)
            {
                result.X = (float)(firstPoint.X + middleLenght);
            }
            return result;
        }

        /// <summary>
        /// Intersects the line through firstPoint with slope tan(angle) and the circle of radius
        /// middleLenght around firstPoint. The quadratic's roots reduce to firstPoint.X minus or
        /// plus middleLenght/sqrt(1+tan²). For example, from (0,0) with angle 0.5 and length 5, the
        /// roots are x ≈ ±5 and the second root gives about (5, 0.04).
        /// </summary>
        private static Vector2D CalculateMiddlePoint(Vector2D firstPoint, double middleAngle, double middleLenght)
        {
            var middleAngleRadians = DegreesToRadians(middleAngle);
            var tan = Math.Tan(middleAngleRadians);
            var disMinSqr = 1 + tan * tan;
            var disDoPart1 = firstPoint.X * firstPoint.X - (middleLenght * middleLenght) / disMinSqr;
            var disDo = 4 * firstPoint.X * firstPoint.X - 4 * disDoPart1;
            var firstX = (2 * firstPoint.X - Math.Sqrt(disDo)) / 2;
            var secondX = (2 * firstPoint.X + Math.Sqrt(disDo)) / 2;
            var param = firstPoint.Y - (Math.Tan(middleAngleRadians) * firstPoint.X);
            var firstY = (Math.Tan(middleAngleRadians) * firstX) + param;
            var secondY = (Math.Tan(middleAngleRadians) * secondX) + param;
            // Angles beyond ±90 point leftward, so the smaller-X root is the one along the
            // requested direction; otherwise the larger-X root is.
            if (middleAngle > 90 || middleAngle < -90)
            {
                return new Vector2D((float)firstX, (float)firstY);
            }
            return new Vector2D((float)secondX, (float)secondY);
        }

        private static double DegreesToRadians(double angle)
        {
            return angle * Math.PI / 180;
        }

        private static double RadiansToDegrees(double radians)
        {
            return radians * 180 / Math.PI;
        }

        private static bool IsMiddleAngleLimited(double angle)
        {
            return Math.Abs(angle - 90) < double.Epsilon
                   || Math.Abs(angle + 90) < double.Epsilon
                   || Math.Abs(angle - 180) < double.Epsilon
                   || Math.Abs(angle) < double.Epsilon;
        }
    }
}
