// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game442.Slot.Tooltip.JackpotDestinyTooltipComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game442.Slot.Tooltip
{
    public partial class JackpotDestinyTooltipComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
