// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.SpinBadRoamingWildStoppedIconReplacer is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class SpinBadRoamingWildStoppedIconReplacer
    {
        public SpinBadRoamingWildStoppedIconReplacer() { }
        public SpinBadRoamingWildStoppedIconReplacer(dynamic responseReplacementSource, dynamic responseReplacementTarget, int arg2) { }
    }
}
