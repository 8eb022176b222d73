// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaFaceliftBottomPanelComponent is used here but not held by this program.
// Machine 265 puts it in the default bottom panel's place (abstract: every machine names its own), so it is of that kind:
// the plain facelift bottom panel, as 434's.
namespace BRITEVEX.Machines.Games.Game265.Slot.BottomPanel
{
    public partial class LovePandaFaceliftBottomPanelComponent : global::BRITEVEX.Machines.Slots.Components.BottomPanelComponents.FaceliftBottomPanelComponent
    {
        public LovePandaFaceliftBottomPanelComponent(global::Monosyne.Game game, global::BRITEVEX.Machines.BetManager betManager, global::SF.Common.View.UIFactory uiFactory, global::SF.Common.View.IOverlayFactory loadingOverlayFactory,
            global::BRITEVEX.Contracts.Property.IPropertyProvider propertyProvider, global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator,
            global::EventBus.IEventBusPublisher eventBusPublisher, global::BRITEVEX.Machines.Slots.Components.Autospins.AutospinFeature autospinFeature, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet compositeTotalBet,
            global::BRITEVEX.StaticAssetsLoadingSettings.IInnerCircleAvailableSettings innerCircleAvailableSettings)
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher,
                autospinFeature, compositeTotalBet, innerCircleAvailableSettings)
        {
        }
    }
}
