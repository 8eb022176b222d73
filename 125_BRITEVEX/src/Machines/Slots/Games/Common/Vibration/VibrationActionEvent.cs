using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.Vibration {
    public class VibrationActionEvent : IEvent {
        /// <summary>
        /// The value is passed unchanged into the vibration request.
        /// </summary>
        public readonly int VibrationType;

        public VibrationActionEvent(int vibrationType) {
            VibrationType = vibrationType;
        }
    }
}
