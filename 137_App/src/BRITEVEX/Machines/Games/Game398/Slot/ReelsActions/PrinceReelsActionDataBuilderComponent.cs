// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game398.Slot.ReelsActions.PrinceReelsActionDataBuilderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game398.Slot.ReelsActions
{
    public partial class PrinceReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionDataBuilderComponent
    {
    }
}
