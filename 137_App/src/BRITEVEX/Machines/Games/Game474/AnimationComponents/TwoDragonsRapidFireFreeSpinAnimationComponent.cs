// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game474.AnimationComponents.TwoDragonsRapidFireFreeSpinAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game474.AnimationComponents
{
    public partial class TwoDragonsRapidFireFreeSpinAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
