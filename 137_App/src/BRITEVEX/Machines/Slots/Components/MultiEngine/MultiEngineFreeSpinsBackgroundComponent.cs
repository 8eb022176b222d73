// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreeSpinsBackgroundComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineFreeSpinsBackgroundComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
