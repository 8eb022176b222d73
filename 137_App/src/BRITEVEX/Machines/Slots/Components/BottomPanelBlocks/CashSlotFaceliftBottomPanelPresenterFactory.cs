// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.CashSlotFaceliftBottomPanelPresenterFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public partial class CashSlotFaceliftBottomPanelPresenterFactory
    {
        public CashSlotFaceliftBottomPanelPresenterFactory() { }
        public virtual dynamic BottomPanelComponent { get; set; }
        public CashSlotFaceliftBottomPanelPresenterFactory(string[] featureIdsForMaxBetPresenter, string[] featureIdsForSpinStopPresenter) { }
        public virtual global::BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces.IBottomPanelPresenter CreateFreeSpinsIndicatorPresenter() => default;
        public virtual global::BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.MaxBetTooltipBlock CreateMaxBetTooltipBlock() => default;
        public virtual global::BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces.IBottomPanelInfoPresenter CreateShowTotalBetInfoPresenter() => default;
        public virtual global::BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter() => default;
        public virtual global::BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces.IBottomPanelPresenter CreateWelcomeTextPresenter() => default;
    }
}
