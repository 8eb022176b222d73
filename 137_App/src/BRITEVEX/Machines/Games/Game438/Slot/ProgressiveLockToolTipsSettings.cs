// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game438.Slot.ProgressiveLockToolTipsSettings is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game438.Slot
{
    public partial class ProgressiveLockToolTipsSettings
    {
        public virtual string DecreaseToolTipId { get; set; }
    }
}
