// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorBottomPanelComponent is used here
// but not held by this program: machine 481's bottom panel (the facelift panel, which takes the machine's presenter factory).
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.StaticAssetsLoadingSettings;
using EventBus;
using Monosyne;
using SF.Common.View;

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public class SamuraiHonorBottomPanelComponent : FaceliftBottomPanelComponent
    {
        public SamuraiHonorBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher, AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings, IEventBusSubscriber eventBusSubscriber = null)
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings, eventBusSubscriber)
        {
        }
    }
}
