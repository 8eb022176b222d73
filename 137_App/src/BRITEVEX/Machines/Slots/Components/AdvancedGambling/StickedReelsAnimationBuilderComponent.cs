// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.AdvancedGambling.StickedReelsAnimationBuilderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.AdvancedGambling
{
    public partial class StickedReelsAnimationBuilderComponent : global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent
    {
    }
}
