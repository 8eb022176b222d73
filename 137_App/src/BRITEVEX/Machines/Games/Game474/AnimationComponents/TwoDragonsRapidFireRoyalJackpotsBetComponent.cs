// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game474.AnimationComponents.TwoDragonsRapidFireRoyalJackpotsBetComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game474.AnimationComponents
{
    public partial class TwoDragonsRapidFireRoyalJackpotsBetComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
