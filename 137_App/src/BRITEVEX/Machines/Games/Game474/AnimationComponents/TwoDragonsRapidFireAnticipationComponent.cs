// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game474.AnimationComponents.TwoDragonsRapidFireAnticipationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game474.AnimationComponents
{
    public partial class TwoDragonsRapidFireAnticipationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
