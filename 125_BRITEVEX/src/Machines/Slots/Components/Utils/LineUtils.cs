/*
 * Turns a polyline into a two-point vertical line through the horizontal centre of its bounding
 * box. The line spans the polyline's full height and takes the colour of its first point.
 */
using Monosyne;
using Monosyne.Polyline;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Components.Utils
{
    public static class LineUtils
    {
        public static PolylinePoints AddMiddleLine(PolylinePoints source)
        {
            // An empty source leaves this array empty, and Min then throws
            // InvalidOperationException.
            var points = new PolylinePoint[source.Points.Length];

            for (var i = 0; i < source.Points.Length; i++)
            {
                points[i] = source.Points[i];
            }
            
            var xMinNonCentered = points.Min(p => p.Point.X);
            var yMin = points.Min(p => p.Point.Y);
            var xMaxNonCentered = points.Max(p => p.Point.X);
            var yMax = points.Max(p => p.Point.Y);

            // This is the midpoint of the horizontal extent, not of the end points: points with X
            // ranging from 10 to 50 give x = 30.
            var xCentered = (xMinNonCentered + xMaxNonCentered) * 0.5f;

            return new PolylinePoints(
                new PolylinePoint(
                    new Vector2D(xCentered, yMin),
                    points[0].Color
                ),
                new PolylinePoint(
                    new Vector2D(xCentered, yMax),
                    points[0].Color
                )
            );
        }
    }
}
