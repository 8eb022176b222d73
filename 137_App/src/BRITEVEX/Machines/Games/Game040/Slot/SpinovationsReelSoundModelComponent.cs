// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game040.Slot.SpinovationsReelSoundModelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game040.Slot
{
    public partial class SpinovationsReelSoundModelComponent : global::BRITEVEX.Machines.Slots.Components.ReelSoundModelComponent
    {
    }
}
