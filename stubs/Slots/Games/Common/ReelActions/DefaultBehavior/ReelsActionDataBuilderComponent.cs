// Stand-in written from the program's callers: Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionDataBuilderComponent is used here but not held by this program.

namespace Slots.Games.Common.ReelActions.DefaultBehavior
{
    public partial class ReelsActionDataBuilderComponent
    {
    }
}
