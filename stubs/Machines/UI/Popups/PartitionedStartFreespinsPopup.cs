// Stand-in written from the program's callers: Machines.UI.Popups.PartitionedStartFreespinsPopup is used here but not held by this program.

namespace Machines.UI.Popups
{
    public partial class PartitionedStartFreespinsPopup
    {
    }
}
