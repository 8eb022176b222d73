// Stand-in for the Monosyne engine's polyline point (Monosyne.Polyline.PolylinePoint): a point of a line and its colour.
namespace Monosyne.Polyline
{
    public class PolylinePoint
    {
        [Newtonsoft.Json.JsonConstructor]
        public PolylinePoint(Vector2D point) : this(point, Color.White)
        {
        }

        public PolylinePoint(Vector2D point, Color color)
        {
            Point = point;
            Color = color;
        }

        public Vector2D Point { get; set; }

        public Color Color { get; set; }
    }
}
