// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.LineModelComponent.LineConfig is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.LineModelComponent
{
    public partial class LineConfig
    {
    }
}
