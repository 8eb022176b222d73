// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game408.Slot.Animations.MightySilverbackIconEnumeratorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game408.Slot.Animations
{
    public partial class MightySilverbackIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.IconEnumeratorComponent
    {
    }
}
