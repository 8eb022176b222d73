// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorIconEnumeratorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorIconEnumeratorComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconEnumeratorComponent
    {
    }
}
