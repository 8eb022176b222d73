// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game400.Slot.Animations.FuHaiFreeSpinsBackgroundComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public partial class FuHaiFreeSpinsBackgroundComponent : global::BRITEVEX.Machines.Slots.Components.FreeSpinsBackgroundComponent
    {
    }
}
