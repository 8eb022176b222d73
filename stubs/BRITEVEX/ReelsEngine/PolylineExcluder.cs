// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.PolylineExcluder is used here but not held by this program.

namespace BRITEVEX.ReelsEngine
{
    public partial class PolylineExcluder
    {
        public static global::Monosyne.Polyline.PolylinePoints Exclude(global::Monosyne.Polyline.PolylinePoints excludedLine, global::Monosyne.Polyline.PolylinePoints arg1) => default;
    }
}
