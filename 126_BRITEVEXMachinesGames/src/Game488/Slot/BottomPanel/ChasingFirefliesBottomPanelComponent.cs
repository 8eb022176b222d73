/*
 * Extends the standard bottom panel so that wins reported by events, not by the reel results,
 * reach the total-win display. During initialization it subscribes to two event-bus topics, a
 * bonus game finishing with a prize and a game-specific total-win amount, and both end in
 * AddTotalWin. The subscription handles are kept in a list and disposed together before the base
 * disposal runs.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne.Ext;
using SF.Common.View;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using Monosyne;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.Machines.Games.Game488.Slot.BottomPanel
{
    public class ChasingFirefliesBottomPanelComponent : FaceliftBottomPanelComponent
    {
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Holds the event-bus subscription handles so OnDispose can release them; it is filled
        /// only in OnInitialize.
        /// </summary>
        private readonly List< IDisposable > _subscriptions;

        public ChasingFirefliesBottomPanelComponent( Game game, BetManager betManager, UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, IPropertyProvider propertyProvider, MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher, AutospinFeature autoSpinFeature, ICompositeTotalBet compositeTotalBet, IInnerCircleAvailableSettings innerCircleAvailableSettings, IEventBusService eventBusService )
            : base( game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autoSpinFeature, compositeTotalBet, innerCircleAvailableSettings, eventBusService )
        {
            _eventBusService = eventBusService;
            _subscriptions = new List< IDisposable >();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _subscriptions.Add( _eventBusService.Subscribe< object >( "BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", BonusGameFinishedWithPrize ) );
            _subscriptions.Add( _eventBusService.Subscribe< double >( "ChasingFireflies", "AddTotalWin", AddTotalWin ) );
        }

        private void BonusGameFinishedWithPrize( object data )
        {
            // A bonus prize is added here only when the current response has zero free spins in
            // total; data that is not a BonusGameWinDataDto is ignored.
            if ( CurrentResponse.TotalFreeSpins == 0 )
            {
                var bonusGameWinDataDto = data as BonusGameWinDataDto;
                if ( bonusGameWinDataDto != null )
                {
                    AddTotalWin( bonusGameWinDataDto.WinAmount );
                }
            }
        }

        private void AddTotalWin( double winAmount )
        {
            // The panel's TotalWinValue call runs before the presenter adds the amount; the amount
            // arrives unchanged from either subscription.
            BottomPanel.TotalWinValue();
            ShowTotalWinInfo.AddTotalWin( winAmount );
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            base.OnDispose();
        }
    }
}
