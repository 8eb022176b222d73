// Stand-in written from the program's callers: AnimationPlayer.Contracts.RapidChiliAnimationBuilderForAnimationComponent is used here but not held by this program.

namespace AnimationPlayer.Contracts
{
    public partial class RapidChiliAnimationBuilderForAnimationComponent
    {
    }
}
