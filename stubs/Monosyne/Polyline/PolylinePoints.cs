// Stand-in for the Monosyne engine's polyline (Monosyne.Polyline.PolylinePoints): the points of one line of a sheet.
namespace Monosyne.Polyline
{
    public class PolylinePoints
    {
        public PolylinePoints(params PolylinePoint[] points)
        {
            Points = points ?? new PolylinePoint[0];
        }

        public PolylinePoint[] Points { get; set; }

        /// <summary>The drawable line through these points, of the width given.</summary>
        public global::Monosyne.Graphics.Primitives.Polyline ToLine(float lineWidth) => new global::Monosyne.Graphics.Primitives.Polyline(Points, lineWidth);
    }
}
