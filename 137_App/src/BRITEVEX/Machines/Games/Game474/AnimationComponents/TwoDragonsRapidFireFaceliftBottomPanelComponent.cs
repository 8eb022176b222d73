// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game474.AnimationComponents.TwoDragonsRapidFireFaceliftBottomPanelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game474.AnimationComponents
{
    public partial class TwoDragonsRapidFireFaceliftBottomPanelComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
