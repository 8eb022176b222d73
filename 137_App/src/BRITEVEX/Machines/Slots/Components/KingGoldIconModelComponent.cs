// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.KingGoldIconModelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class KingGoldIconModelComponent : global::BRITEVEX.Machines.Slots.Components.IconModelComponent
    {
    }
}
