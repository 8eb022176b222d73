// Stand-in written from the program's callers: BRITEVEX.Machines.AnticipationContinious.SixTigersRegularSpinAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.AnticipationContinious
{
    public partial class SixTigersRegularSpinAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
