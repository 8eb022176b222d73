// Stand-in written from the program's callers: Games.Common.AnimationPlayer.AnimationPlayerComponent is used here but not held by this program.

namespace Games.Common.AnimationPlayer
{
    public partial class AnimationPlayerComponent
    {
    }
}
