// Stand-in written from the program's callers: Machines.Slots.Components.Actions.Stop.ReelStopParams is used here but not held by this program.

namespace Machines.Slots.Components.Actions.Stop
{
    public partial class ReelStopParams
    {
    }
}
