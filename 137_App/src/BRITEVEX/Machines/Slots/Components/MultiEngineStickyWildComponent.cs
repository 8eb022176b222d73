// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngineStickyWildComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class MultiEngineStickyWildComponent : global::BRITEVEX.Machines.Slots.Components.StickyWildComponent
    {
    }
}
