// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Common.Civil3FreeSpinsIndicatorComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Common
{
    public partial class Civil3FreeSpinsIndicatorComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
