// Stand-in written from the program's callers: Machines.Slots.Games.Common.Features.Builders.SuperStack.SuperStackFeatureActionSource is used here but not held by this program.

namespace Machines.Slots.Games.Common.Features.Builders.SuperStack
{
    public partial class SuperStackFeatureActionSource
    {
    }
}
