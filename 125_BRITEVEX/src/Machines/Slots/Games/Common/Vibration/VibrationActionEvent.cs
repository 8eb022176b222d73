using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.Vibration {
    public class VibrationActionEvent : IEvent {
        /// <summary>
        /// The value is passed unchanged into the vibration request.
        /// </summary>
        // The vibration of a bonus win (the bonus line action dispatches it as 5).
        public const int Bonus = 5;

        public readonly int VibrationType;

        public VibrationActionEvent(int vibrationType) {
            VibrationType = vibrationType;
        }
    }
}
