// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts.DefaultBetSelectionPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts
{
    public partial class DefaultBetSelectionPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public DefaultBetSelectionPopupComponent() { }
        protected virtual global::BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts.DefaultBetSelectionPopup CreateAndInitializePopup() => default;
        public DefaultBetSelectionPopupComponent(global::SF.Common.View.IOverlayFactory loadingOverlayFactory, global::EventBus.BetCalculator betCalculator, dynamic betManager, global::BRITEVEX.Contracts.Balance.IBalanceProvider balanceProvider, global::BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts.IBetRange betRange, dynamic eventBusPublisher) { }
        public virtual dynamic GetBetRangeData() => default;
        protected virtual double GetCompositeMinTotalBet(double totalBet) => default;
        protected virtual double GetMinAvailableTotalBet() => default;
        public virtual dynamic InitToIdleOnFinished { get; set; }
        public virtual void ProcessShowPopup() { }
    }
}
