// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel.CashSlotFaceliftBottomPanelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel
{
    public partial class CashSlotFaceliftBottomPanelComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public CashSlotFaceliftBottomPanelComponent() { }
        public CashSlotFaceliftBottomPanelComponent(dynamic game, global::BRITEVEX.Machines.BetManager betManager, global::SF.Common.View.UIFactory uiFactory, global::SF.Common.View.IOverlayFactory loadingOverlayFactory, global::BRITEVEX.Contracts.Property.IPropertyProvider propertyProvider, global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::EventBus.IEventBusPublisher eventBusPublisher, global::BRITEVEX.Machines.Slots.Components.Autospins.AutospinFeature autospinFeature, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet compositeTotalBet, global::BRITEVEX.StaticAssetsLoadingSettings.IInnerCircleAvailableSettings innerCircleAvailableSettings, global::EventBus.IEventBusSubscriber eventBusSubscriber) { }
        protected virtual void OnStartFreeSpins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) { }
        protected virtual void OnStartRespin(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) { }
        public virtual dynamic ShowTotalWinInfo { get; set; }
        public bool UseLockControlManager { get; set; }
    }
}
