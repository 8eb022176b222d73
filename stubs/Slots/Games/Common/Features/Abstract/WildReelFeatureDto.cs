// Stand-in written from the program's callers: Slots.Games.Common.Features.Abstract.WildReelFeatureDto is used here but not held by this program.

namespace Slots.Games.Common.Features.Abstract
{
    public partial class WildReelFeatureDto
    {
    }
}
