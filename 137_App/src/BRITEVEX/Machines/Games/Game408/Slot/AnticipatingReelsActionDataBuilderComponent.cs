// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game408.Slot.AnticipatingReelsActionDataBuilderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game408.Slot
{
    public partial class AnticipatingReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionDataBuilderComponent
    {
    }
}
