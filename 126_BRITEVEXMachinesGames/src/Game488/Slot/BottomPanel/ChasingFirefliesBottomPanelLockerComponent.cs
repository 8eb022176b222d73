/*
 * Locks the bottom panel as soon as the component initializes and unlocks it when the
 * restore-bonus-flow-finished activity event arrives. Both steps publish requests on the
 * bottom-panel topic, each carrying one fixed feature id. The subscription is disposed on the
 * first unlock, so the unlock happens at most once in the component's lifetime.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game488.Slot.BottomPanel
{
    public class ChasingFirefliesBottomPanelLockerComponent : SlotComponentBase
    {
        /// <summary>
        /// The same id is sent with both the lock and the unlock request.
        /// </summary>
        private const string LockerFeatureId = "ChasingFirefliesBottomPanelLockerComponent";

        private readonly IEventBusService _eventBusService;
        private readonly List< IDisposable > _subscriptions;

        public ChasingFirefliesBottomPanelLockerComponent( IEventBusService eventBusService )
        {
            _eventBusService = eventBusService;
            _subscriptions = new List< IDisposable >();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptions.Add( _eventBusService.SubscribeSimple( "BRITEVEX.Machines:MachinesActivity", "RestoreBonusFlowFinished", UnLockPanel ) );
            LockPanel();
        }

        private void LockPanel()
        {
            _eventBusService.Publish( "BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", LockerFeatureId );
        }

        private void UnLockPanel()
        {
            // Disposing first drops the only subscription, so a second restore event cannot
            // publish another unlock.
            _subscriptions.DisposeAll();
            _eventBusService.Publish( "BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", LockerFeatureId );
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
        }
    }
}
