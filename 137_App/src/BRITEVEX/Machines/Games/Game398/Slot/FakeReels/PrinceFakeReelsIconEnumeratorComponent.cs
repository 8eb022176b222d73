// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game398.Slot.FakeReels.PrinceFakeReelsIconEnumeratorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game398.Slot.FakeReels
{
    public partial class PrinceFakeReelsIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.IconEnumeratorComponent
    {
    }
}
