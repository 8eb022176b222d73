/*
 * Extends the cash slot facelift bottom panel so that a ManualWinAmountEvent writes its amount
 * straight into the total win display, while every other event goes to the base handler.
 * SweetToothFreeSpinsAnimationComponent dispatches this event with 0 when a respin starts, which
 * clears the shown win.
 */
using Core.Controllers.Infra.Events;
using EventBus;
using Monosyne;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Games.Common.BetControl.MobileBetPanel.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.Machines.Games.Game502.Slot.BottomPanel
{
    internal class SweetToothCashSlotFaceliftBottomPanelComponent : CashSlotFaceliftBottomPanelComponent
    {
        /// <summary>
        /// Every argument, including the optional subscriber, goes unchanged to the base.
        /// </summary>
        public SweetToothCashSlotFaceliftBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher, AutospinFeature autospinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings, IEventBusSubscriber eventBusSubscriber = null) : base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings, eventBusSubscriber)
        {
        }       

        protected override bool HandleEvent(IEvent e)
        {
            // Returning true marks the event as handled, so the base handler never sees a
            // ManualWinAmountEvent. The as-cast after the is-check always succeeds.
            if (e is ManualWinAmountEvent)
            {
                var eventAmountDto = e as ManualWinAmountEvent;
                ShowTotalWinInfo.SetTotalWin(eventAmountDto.WinAmount);
                return true;
            }
            return base.HandleEvent(e);
        }
    }
}
