// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Respin.RespinAutospinComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Respin
{
    public partial class RespinAutospinComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
