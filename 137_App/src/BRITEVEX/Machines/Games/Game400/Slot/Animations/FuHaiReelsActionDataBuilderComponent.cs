// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game400.Slot.Animations.FuHaiReelsActionDataBuilderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public partial class FuHaiReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionDataBuilderComponent
    {
    }
}
