// Stand-in written from the program's callers: Machines.Slots.Games.Common.Features.FeatureEvent.WinLineCombinationFeatureDetector is used here but not held by this program.

namespace Machines.Slots.Games.Common.Features.FeatureEvent
{
    public partial class WinLineCombinationFeatureDetector
    {
    }
}
