// Stand-in written from the program's callers: Segmentation.API.GameFeature is used here but not held by this program.

namespace Segmentation.API
{
    public partial class GameFeature
    {
    }
}
