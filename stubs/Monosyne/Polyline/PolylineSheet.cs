// Stand-in for the Monosyne engine's polyline sheet (Monosyne.Polyline.PolylineSheet): a machine's lines (win lines,
// icon and reel bounds), as its config's sheet holds them.
namespace Monosyne.Polyline
{
    public class PolylineSheet
    {
        public PolylineSheet(params PolylinePoints[] lines)
        {
            Lines = lines ?? new PolylinePoints[0];
        }

        public PolylinePoints[] Lines { get; set; }
    }
}
