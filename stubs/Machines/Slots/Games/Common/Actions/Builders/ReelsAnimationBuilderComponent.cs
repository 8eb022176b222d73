// Stand-in written from the program's callers: Machines.Slots.Games.Common.Actions.Builders.ReelsAnimationBuilderComponent is used here but not held by this program.

namespace Machines.Slots.Games.Common.Actions.Builders
{
    public partial class ReelsAnimationBuilderComponent
    {
    }
}
