// Stand-in written from the program's callers: Machines.Slots.Games.Common.Vibration.VibrationActionEvent is used here but not held by this program.

namespace Machines.Slots.Games.Common.Vibration
{
    public partial class VibrationActionEvent
    {
        public VibrationActionEvent() { }
        public VibrationActionEvent(int arg0) { }
    }
}
