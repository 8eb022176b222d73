// Stand-in written from the program's callers: Machines.Slots.Components.BottomPanelBlocks.Interfaces.IReelStateProvider is used here but not held by this program.

namespace Machines.Slots.Components.BottomPanelBlocks.Interfaces
{
    public partial interface IReelStateProvider
    {
    }
}
