// Stand-in written from the program's callers: Machines.Slots.Games.Common.Features.WinLineCombination.IResponseFeatureContext is used here but not held by this program.

namespace Machines.Slots.Games.Common.Features.WinLineCombination
{
    public partial interface IResponseFeatureContext
    {
    }
}
