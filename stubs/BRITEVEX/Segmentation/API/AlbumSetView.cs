// Stand-in written from the program's callers: BRITEVEX.Segmentation.API.AlbumSetView is used here but not held by this program.

namespace BRITEVEX.Segmentation.API
{
    public partial class AlbumSetView
    {
    }
}
