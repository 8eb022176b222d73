/*
 * Locks the bottom panel as soon as the component initializes, and unlocks it when the restore
 * bonus flow reports that it has finished. Lock and unlock are bus messages that both carry the
 * same feature id, so the receiver can pair them.
 */
using System;
using System.Collections.Generic;
using EventBus;
using Monosyne.Ext;
using EventBus.Extensions;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    /// <summary>
    /// Залочивает нижнюю панельку до завершения пошагового бонуса.
    /// </summary>
    public class RestoreBonusBottomPanelLockerComponent : SlotComponentBase
    {
        private const string LockerFeatureId = "RestoreBonusBottomPanelLockerComponent";
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions;

        public RestoreBonusBottomPanelLockerComponent(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The finish subscription is taken before the lock message is sent.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "RestoreBonusFlowFinished", UnLockPanel));
            LockPanel();
        }

        private void LockPanel()
        {
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", LockerFeatureId);
        }

        private void UnLockPanel()
        {
            // The subscriptions are dropped first, so a repeated finish message cannot send a
            // second unlock.
            _subscriptions.DisposeAll();
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", LockerFeatureId);
        }

        protected override void OnDispose()
        {
            // If the component is disposed before the finish message arrives, no unlock is sent
            // from here.
            _subscriptions.DisposeAll();
        }
    }
}
