/*
 * Keeps the pay-line count the user last picked so that other code can read it. On initialize it
 * subscribes to the "UserSelectedWinLines" event on the "WinLinesChanges" topic. It parses each
 * string payload into PayLineNumber and returns that value from GetPayLineNumber. Dispose releases
 * the subscription.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne.Ext;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
    public class ChangePayLinesComponent : SlotComponentBase, IChangePayLinesComponent
    {
        private          BetManager                 _betManager;
        private readonly List<IDisposable>          _subscriptions;
        private          IEventBusService _eventBusService;

        /// <summary>
        /// Stays 0 until the first selection event arrives.
        /// </summary>
        private int PayLineNumber;

        public ChangePayLinesComponent( BetManager betManager, IEventBusService eventBusService )
        {
            _eventBusService = eventBusService;
            _subscriptions        = new List<IDisposable>();
            _betManager           = betManager;
        }


        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptions.Add( _eventBusService.Subscribe<string>( "WinLinesChanges", "UserSelectedWinLines",  OnUserChangedPayLines) );
        }
        
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        public int GetPayLineNumber()
        {
            return PayLineNumber;
        }
        private void OnUserChangedPayLines( string winLineNo )
        {
            // Convert.ToInt32 returns 0 for a null payload and throws FormatException for one that
            // is not numeric.
            PayLineNumber = Convert.ToInt32( winLineNo );
        }

    }
}
