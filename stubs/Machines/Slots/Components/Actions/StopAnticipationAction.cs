// Stand-in written from the program's callers: Machines.Slots.Components.Actions.StopAnticipationAction is used here but not held by this program.

namespace Machines.Slots.Components.Actions
{
    public partial class StopAnticipationAction
    {
        public StopAnticipationAction() { }
        public StopAnticipationAction(dynamic arg0, dynamic arg1, dynamic anticipationConfig) { }
    }
}
