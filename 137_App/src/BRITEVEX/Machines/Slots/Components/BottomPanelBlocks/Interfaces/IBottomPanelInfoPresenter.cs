// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces.IBottomPanelInfoPresenter is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces
{
    public partial interface IBottomPanelInfoPresenter : global::BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces.IBottomPanelPresenter
    {
    }
}
