// Stand-in for the Monosyne engine's drawable polyline (Monosyne.Graphics.Primitives.Polyline): a line of the width given
// through its points (back to the first when closed), as quads: four vertices a segment, each of its point's colour.
using System;
using System.Collections.Generic;
using Monosyne.Polyline;

namespace Monosyne.Graphics.Primitives
{
    public class Polyline
    {
        public Polyline(PolylinePoint[] points, float lineWidth, bool isClosedLine = false)
        {
            Width = lineWidth;
            Vertices = BuildQuads(points ?? new PolylinePoint[0], lineWidth, isClosedLine);
        }

        public PolylineVertex[] Vertices { get; set; }

        public float Width { get; set; }

        private static PolylineVertex[] BuildQuads(PolylinePoint[] points, float width, bool closed)
        {
            var vertices = new List<PolylineVertex>();
            if (points.Length == 1)
            {
                // One point: a quad on it, so its colour is still read back.
                for (var i = 0; i < 4; i++)
                    vertices.Add(new PolylineVertex(points[0].Point, points[0].Color));
                return vertices.ToArray();
            }

            var segments = closed && points.Length > 2 ? points.Length : points.Length - 1;
            for (var i = 0; i < segments; i++)
            {
                var a = points[i];
                var b = points[(i + 1) % points.Length];
                var d = b.Point - a.Point;
                var length = (float)Math.Sqrt(d.X * d.X + d.Y * d.Y);
                var n = length > 0 ? new Vector2D(-d.Y / length, d.X / length) * (width / 2) : Vector2D.Zero;
                vertices.Add(new PolylineVertex(a.Point + n, a.Color));
                vertices.Add(new PolylineVertex(b.Point + n, b.Color));
                vertices.Add(new PolylineVertex(b.Point - n, b.Color));
                vertices.Add(new PolylineVertex(a.Point - n, a.Color));
            }

            return vertices.ToArray();
        }
    }
}
