// Stand-in written from the program's callers: Machines.Slots.Games.Common.Features.Builders.WinLines.IFeatureInitializeContext is used here but not held by this program.

namespace Machines.Slots.Games.Common.Features.Builders.WinLines
{
    public partial interface IFeatureInitializeContext
    {
    }
}
