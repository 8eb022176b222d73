// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngineFsBackgroundByModeIdComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class MultiEngineFsBackgroundByModeIdComponent
    {
    }
}
