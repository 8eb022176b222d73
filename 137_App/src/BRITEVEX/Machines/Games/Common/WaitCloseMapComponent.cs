// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Common.WaitCloseMapComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Common
{
    public partial class WaitCloseMapComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
