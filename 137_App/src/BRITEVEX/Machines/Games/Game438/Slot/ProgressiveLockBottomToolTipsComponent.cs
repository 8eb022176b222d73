// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game438.Slot.ProgressiveLockBottomToolTipsComponent is used here but not held by this program.
// The machine's settings below, which nothing of the plain component reads, are stored only.

namespace BRITEVEX.Machines.Games.Game438.Slot
{
    public partial class ProgressiveLockBottomToolTipsComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public ProgressiveLockToolTipsSettings ToolTipsSettings { get; set; }
    }
}
