/*
 * Turns vibration action events into vibration requests. HandleEvent sends each
 * VibrationActionEvent's type, unchanged, as a Vibrate request on the Vibration channel and
 * reports the event handled; every other event returns false.
 */
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Publish;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Common.Vibration {
    public class VibrationRequestProxyComponent : SlotComponentBase {
        private readonly IEventBusPublisher _eventBusPublisher;

        public VibrationRequestProxyComponent(IEventBusPublisher eventBusPublisher) {
            _eventBusPublisher = eventBusPublisher;
        }

        protected override bool HandleEvent(IEvent e) {
            if (e is VibrationActionEvent vibrationActionEvent) {
                _eventBusPublisher.PublishRequest<UnitSerializable>("Vibration", "Vibrate", new VibrateData {
                    VibrateType = vibrationActionEvent.VibrationType
                });
                return true;
            }
            return false;
        }
    }
}
