// Stand-in written from the program's callers: namespace AnimationPlayer.Types is used here but not held by this program.

namespace AnimationPlayer.Types
{
}
