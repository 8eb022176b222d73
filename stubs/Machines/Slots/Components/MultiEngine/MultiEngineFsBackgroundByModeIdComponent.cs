// Stand-in written from the program's callers: Machines.Slots.Components.MultiEngine.MultiEngineFsBackgroundByModeIdComponent is used here but not held by this program.

namespace Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineFsBackgroundByModeIdComponent
    {
    }
}
