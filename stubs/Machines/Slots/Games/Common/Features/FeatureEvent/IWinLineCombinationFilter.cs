// Stand-in written from the program's callers: Machines.Slots.Games.Common.Features.FeatureEvent.IWinLineCombinationFilter is used here but not held by this program.

namespace Machines.Slots.Games.Common.Features.FeatureEvent
{
    public partial interface IWinLineCombinationFilter
    {
    }
}
