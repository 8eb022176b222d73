// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ManualBalance.ManualBalanceAccumulativeTotalWinInfoPresenter is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ManualBalance
{
    public partial class ManualBalanceAccumulativeTotalWinInfoPresenter
    {
        public ManualBalanceAccumulativeTotalWinInfoPresenter() { }
        public virtual bool EndSpinsConditionSource(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx spinResponse) => default;
        public ManualBalanceAccumulativeTotalWinInfoPresenter(dynamic bottomPanel, dynamic bottomPanelComponent, global::Monosyne.IFramePulse framePulse, dynamic betManager, global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider slotState) { }
        public ManualBalanceAccumulativeTotalWinInfoPresenter(global::BRITEVEX.Machines.UI.Panels.FaceliftMachineBottomPanel bottomPanel, global::BRITEVEX.Machines.Slots.Components.BottomPanelComponents.FaceliftBottomPanelComponent bottomPanelComponent, global::Monosyne.IFramePulse framePulse, dynamic betManager, global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider slotState, global::System.Func<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, bool> endSpinsTotalInfoConditionSource) { }
        public ManualBalanceAccumulativeTotalWinInfoPresenter(dynamic bottomPanel, dynamic bottomPanelComponent, global::Monosyne.IFramePulse framePulse, dynamic betManager, global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider slotState, global::System.Func<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, bool> endSpinsConditionSource, global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse) { }
        protected virtual void OnEndFreespins() { }
        public virtual void SetFeaturesEventDto(global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto featuresEventDto) { }
        public virtual global::BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.IShowTotalWinInfoPresenter SetFreeSpinsWinAmountCalculator(global::System.Func<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, double> calculateWithInitialAmount) => default;
        public virtual dynamic SetRegularWinAmountCalculator(global::System.Func<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx, double> calculateRegularWin) => default;
        public virtual void SetTotalWin(double arg0) { }
        protected virtual bool ShouldManualSetWinAmount() => default;
        public virtual global::BRITEVEX.Machines.Networking.Model.SpinResponseEx SpinResponse { get; set; }
    }
}
