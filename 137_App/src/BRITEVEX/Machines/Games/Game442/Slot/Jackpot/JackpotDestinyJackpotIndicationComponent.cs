// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game442.Slot.Jackpot.JackpotDestinyJackpotIndicationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game442.Slot.Jackpot
{
    public partial class JackpotDestinyJackpotIndicationComponent : global::BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.JackpotIndicationComponent
    {
    }
}
