// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.JackpotIndicationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication
{
    public partial class JackpotIndicationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
