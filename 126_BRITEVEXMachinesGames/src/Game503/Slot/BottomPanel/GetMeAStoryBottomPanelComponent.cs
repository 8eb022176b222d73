/*
 * Adds game-specific reactions to bottom-panel events before passing each event on to the base
 * handler. Booster start and end switch the total bet label between its active-bet and total-bet
 * texts, and a LockBet event disables the max-bet and changing-bet items.
 */
using Monosyne;
using Core.Controllers.Infra.Events;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Provider;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.StaticAssetsLoadingSettings;
using EventBus;

using SF.Common.View;

namespace BRITEVEX.Machines.Games.Game503.Slot.BottomPanel
{
    internal class GetMeAStoryBottomPanelComponent : FaceliftBottomPanelComponent
    {
        public GetMeAStoryBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher, AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings, IEventBusSubscriber eventBusSubscriber = null)
            : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings, eventBusSubscriber)
        {
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "EndBooster"))
            {
                BottomPanel.SetTextIntoTotalBetLabel(TextResources.AppResources.Facelift_Slot_Bottom_Panel_Total_Bet);
            }

            if (SimpleEventWithId.IsSimpleEvent(e, "StartBooster"))
            {
                BottomPanel.SetTextIntoTotalBetLabel(TextResources.AppResources.Facelift_Slot_Bottom_Panel_Active_Bet);
            }

            // Nothing in this method re-enables the two items; the changing-bet item is turned
            // back on by its presenter when idle is entered and the bet is no longer locked.
            if (SimpleEventWithId.IsSimpleEvent(e, "LockBet"))
            {
                MaxBetPresenter.Item.Disable();
                ChangingBetPresenter.Item.Disable();
            }

            // Every event, matched or not, still reaches the base handler, and its return value is
            // the result.
            return base.HandleEvent(e);
        }
    }
}
