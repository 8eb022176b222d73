/*
 * Bottom panel for bonus games. It subscribes on the event bus to "BonusGameFinishedWithPrize"
 * and, when the current response has no free spins, switches the panel to its total win display
 * and adds the prize amount. The subscription is made in OnInitialize and disposed in OnDispose
 * before the base cleanup.
 */
using Core.Utils;
using EventBus;
using Monosyne;
using SF.Common.View;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.StaticAssetsLoadingSettings;
using System;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    public class FaceliftBonusGameBottomPanelComponent : FaceliftBottomPanelComponent
    {
        private CompositeDisposable _subscriptions;

        public FaceliftBonusGameBottomPanelComponent(Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory,
            IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher,
            AutospinFeature autoSpinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings,
            IEventBusSubscriber eventBusSubscriber) :
            base(game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autoSpinFeature, compositeTotalBet, innerCircleAvailableSettings, eventBusSubscriber)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The topic "BRITEVEX.BonusGame" and event name must match the publisher exactly, or
            // the handler is never called.
            var subscr = EventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", BonusGameFinishedWithPrize);

            // Wrapped in a CompositeDisposable so one Dispose in OnDispose ends the subscription.
            _subscriptions = new CompositeDisposable(subscr);
        }

        protected override void OnDispose()
        {
            _subscriptions.Dispose();
            base.OnDispose();
        }

        private void BonusGameFinishedWithPrize(object data)
        {
            // The prize is shown only when the current response reports zero total free spins;
            // payloads that are not a BonusGameWinDataDto are ignored.
            if (CurrentResponse.TotalFreeSpins == 0)
            {
                var dataTyped = data as BonusGameWinDataDto;
                if (dataTyped != null)
                {
                    BottomPanel.TotalWinValue();
                    ShowTotalWinInfo.AddTotalWin(dataTyped.WinAmount);
                }
            }
        }
    }
}
