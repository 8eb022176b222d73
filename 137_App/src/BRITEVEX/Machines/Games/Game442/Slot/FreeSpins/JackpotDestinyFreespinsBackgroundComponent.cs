// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game442.Slot.FreeSpins.JackpotDestinyFreespinsBackgroundComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game442.Slot.FreeSpins
{
    public partial class JackpotDestinyFreespinsBackgroundComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreeSpinsBackgroundComponent
    {
    }
}
