// Stand-in written from the program's callers: BRITEVEX.Machines.Info.Slot.ReferenceAnticipators is used here but not held by this program.

namespace BRITEVEX.Machines.Info.Slot
{
    public partial class ReferenceAnticipators
    {
        public partial class ReferenceAnticipatorsActivatorComponent : global::BRITEVEX.Machines.Slots.Components.AnticipatorActivatorComponent
        {
        }
    }
}
