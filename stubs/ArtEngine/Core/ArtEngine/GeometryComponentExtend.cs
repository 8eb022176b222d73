// Stand-in written from the program's callers: ArtEngine.Core.ArtEngine.GeometryComponentExtend is used here but not held by this program.

namespace ArtEngine.Core.ArtEngine
{
    public partial class GeometryComponentExtend
    {
    }
}
