/*
 * Republishes each spin signal from the machines event aggregator as a "SpinStarted" message on
 * the "BRITEVEX.Machines:MachinesActivity" event bus topic.
 */
using EventBus;
using global::EventBus.Extensions;
using BRITEVEX.Machines.Controllers;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Bonus.Common;
using BRITEVEX.Machines.Utils;
using Core.Events;
using Core.Utils;

namespace BRITEVEX.Machines.Slots.Components
{
    public class StartSpinNotificationComponent : SlotComponentBase
    {
        public StartSpinNotificationComponent(MachinesEventAggregator machinesEventAggregator, IEventBusPublisher eventBusPublisher)
        {
            _machinesEventAggregator = machinesEventAggregator;
            _eventBusPublisher = eventBusPublisher;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // The subscription is tied to StopToken, so stopping the component cancels it and
            // OnStop has no matching unsubscribe.
            _machinesEventAggregator.Spin.SubscribeWithCancellation(OnSpinStarted, StopToken);
        }

        private void OnSpinStarted()
        {
            _eventBusPublisher.PublishSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted");
        }

        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly global::EventBus.IEventBusPublisher _eventBusPublisher;
    }
}
