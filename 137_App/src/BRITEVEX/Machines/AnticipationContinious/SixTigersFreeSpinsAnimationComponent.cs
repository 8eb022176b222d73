// Stand-in written from the program's callers: BRITEVEX.Machines.AnticipationContinious.SixTigersFreeSpinsAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.AnticipationContinious
{
    public partial class SixTigersFreeSpinsAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
