/*
 * Extends the facelift bottom panel so that it shows the pay-line count the user picks and can use
 * the FarmInvaders presenter factory. After the base initialize, it subscribes to
 * "UserSelectedWinLines" on the "WinLinesChanges" topic. Each event switches the panel to its
 * "lines" state and writes the chosen number into the total-win text. Disposal releases that
 * subscription before the base disposes. InitData lets the base read its data first, then swaps
 * PresenterFactory when the "presenterFactory" entry names the FarmInvaders factory.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.StaticAssetsLoadingSettings;
using BRITEVEX.MAAS.Machines.Components.FarmInvaders;

namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
    public class FarmInvadersFaceliftDisabledPanelSkipFeatureBottomPanelComponent : FaceliftDisabledPanelSkipFeatureBottomPanelComponent
    {
        private readonly  List<IDisposable>   _subscriptions;
        /// <summary>
        /// The same service passed to the base constructor, kept here so this class can add its own
        /// subscription.
        /// </summary>
        private           IEventBusService    _eventBusService;

        public FarmInvadersFaceliftDisabledPanelSkipFeatureBottomPanelComponent( Game game, BetManager betManager, 
                                                                                 UIFactory uiFactory, 
                                                                                 IOverlayFactory loadingOverlayFactory, 
                                                                                 IPropertyProvider propertyProvider, 
                                                                                 MachinesEventAggregator machinesEventAggregator, 
                                                                                 IEventBusPublisher eventBusPublisher, 
                                                                                 AutospinFeature autospinFeature, 
                                                                                 ICompositeTotalBet compositeTotalBet, 
                                                                                 IInnerCircleAvailableSettings innerCircleAvailableSettings,
                                                                                 IEventBusService eventBusSubscriber )
            
        : base( game, betManager, uiFactory, loadingOverlayFactory, propertyProvider, machinesEventAggregator, eventBusPublisher, autospinFeature, compositeTotalBet, innerCircleAvailableSettings, eventBusSubscriber )
        {
            _subscriptions        = new List<IDisposable>();
            _eventBusService      = eventBusSubscriber;
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptions.Add( _eventBusService.Subscribe<string>( "WinLinesChanges", "UserSelectedWinLines", OnUserChangedPayLines ) );
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        public override void InitData( Dictionary<string, object> data )
        {
            // Base handling comes first, so a replacement set below overrides whatever
            // PresenterFactory the base leaves.
            base.InitData( data );

            // Null or single-entry data is skipped. With two or more entries the
            // "presenterFactory" key is read directly, and a missing key throws
            // KeyNotFoundException.
            if ( data == null || data.Count <= 1 )
            {
                return;
            }

            // Compares against the class name as a plain string; any other value keeps the current
            // factory.
            if ( data[ "presenterFactory" ].ToString() == "FarmInvadersDelayedWinFaceliftBottomPanelPresenterFactory" )
            {
                PresenterFactory = new FarmInvadersDelayedWinFaceliftBottomPanelPresenterFactory();
            }
        }

        private void OnUserChangedPayLines( string winLineNo )
        {
            // The raw payload string is shown as it is, with no numeric parsing, unlike in
            // ChangePayLinesComponent.
            BottomPanel.SetState( "lines" );
            BottomPanel.SetWelcomeTextIntoTotalWin( winLineNo );
        }
    }
}
