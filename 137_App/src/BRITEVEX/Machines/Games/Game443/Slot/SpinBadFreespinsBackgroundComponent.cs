// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.SpinBadFreespinsBackgroundComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class SpinBadFreespinsBackgroundComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreeSpinsBackgroundComponent
    {
    }
}
