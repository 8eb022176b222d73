// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game442.Slot.Anticipation.JackpotDestinyAnticipationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game442.Slot.Anticipation
{
    public partial class JackpotDestinyAnticipationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
