/*
 * Extends the facelift bottom panel so that a prize won in a bonus game is added to the total win
 * it shows. On initialize it subscribes to the BonusGameFinishedWithPrize event of the
 * BRITEVEX.BonusGame channel, and on dispose it releases that subscription.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using SF.Common.View;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.Machines.Games.Game456.Slot.BottomPanel
{
    public class AmazeMeBottomPanelComponent : FaceliftBottomPanelComponent
    {
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions;

        public AmazeMeBottomPanelComponent(Game game, 
            BetManager betManager, 
            UIFactory uiFactory, 
            IOverlayFactory loadingOverlayFactory, 
            IPropertyProvider propertyProvider, 
            MachinesEventAggregator machinesEventAggregator, 
            IEventBusPublisher eventBusPublisher, 
            AutospinFeature autoSpinFeature, 
            ICompositeTotalBet compositeTotalBet,
            IInnerCircleAvailableSettings innerCircleAvailableSettings, 
            IEventBusService eventBusService) : base(game, betManager, uiFactory, loadingOverlayFactory, 
            propertyProvider, machinesEventAggregator, eventBusPublisher, autoSpinFeature, compositeTotalBet, 
            innerCircleAvailableSettings, eventBusService)
        {
            // The bus is also passed to the base constructor; this copy is kept so the component
            // can subscribe itself.
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            // The payload is typed as object, so the handler checks the type itself.
            _subscriptions.Add(_eventBusService.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize",
                BonusGameFinishedWithPrize, null));
        }

        protected override void OnDispose()
        {
            // Subscriptions are released before the base teardown, so no prize event reaches the
            // panel afterwards. Clearing the list keeps a second dispose from disposing them
            // again.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            
            base.OnDispose();
        }

        private void BonusGameFinishedWithPrize(object data)
        {
            // Payloads of any other type are ignored. TotalWinValue is called before WinAmount is
            // added to ShowTotalWinInfo.
            if (data is BonusGameWinDataDto dto)
            {
                BottomPanel.TotalWinValue();
                ShowTotalWinInfo.AddTotalWin(dto.WinAmount);
            }
        }
    }
}
