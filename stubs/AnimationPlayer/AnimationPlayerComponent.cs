// Stand-in written from the program's callers: AnimationPlayer.AnimationPlayerComponent is used here but not held by this program.

namespace AnimationPlayer
{
    public partial class AnimationPlayerComponent
    {
    }
}
