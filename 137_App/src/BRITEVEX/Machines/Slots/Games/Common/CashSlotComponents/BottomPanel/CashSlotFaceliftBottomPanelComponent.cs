// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel.CashSlotFaceliftBottomPanelComponent
// is used here but not held by this program: the cash slots' facelift bottom panel (the facelift panel, its presenter factory
// set by the machine), with the respin and free-spin starts its machines override and whether wins shown add the accumulated amount.
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.StaticAssetsLoadingSettings;
using EventBus;
using Monosyne;
using SF.Common.View;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel
{
    public class CashSlotFaceliftBottomPanelComponent : FaceliftBottomPanelComponent
    {
        public CashSlotFaceliftBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher, AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings, IEventBusSubscriber eventBusSubscriber = null)
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings, eventBusSubscriber)
        {
        }

        /// <summary>Whether the wins shown add the amount accumulated before them (the shown total starts from it).</summary>
        public bool UseAccumulatedWinAmount
        {
            get => UseAccumulatedInitialWin;
            set => UseAccumulatedInitialWin = value;
        }

        protected virtual void OnStartFreeSpins(SpinResponseEx response)
        {
        }

        protected virtual void OnStartRespin(SpinResponseEx response)
        {
        }
    }
}
