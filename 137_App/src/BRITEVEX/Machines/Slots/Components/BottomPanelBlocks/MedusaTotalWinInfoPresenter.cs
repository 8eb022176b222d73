// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.MedusaTotalWinInfoPresenter is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public partial class MedusaTotalWinInfoPresenter
    {
        public MedusaTotalWinInfoPresenter() { }
        public MedusaTotalWinInfoPresenter(global::BRITEVEX.Machines.UI.Panels.FaceliftMachineBottomPanel bottomPanel, global::BRITEVEX.Machines.Slots.Components.BottomPanelComponents.FaceliftBottomPanelComponent bottomPanelComponent, global::Monosyne.IFramePulse framePulse, dynamic betManager, global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider slotState) { }
    }
}
