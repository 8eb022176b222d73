// Stand-in written from the program's callers: Slots.Games.Common.ReelActions.MultiEngineReelsActionDataBuilderComponent is used here but not held by this program.

namespace Slots.Games.Common.ReelActions
{
    public partial class MultiEngineReelsActionDataBuilderComponent
    {
    }
}
