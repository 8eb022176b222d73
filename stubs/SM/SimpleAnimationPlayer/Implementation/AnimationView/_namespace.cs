// Stand-in written from the program's callers: namespace SM.SimpleAnimationPlayer.Implementation.AnimationView is used here but not held by this program.

namespace SM.SimpleAnimationPlayer.Implementation.AnimationView
{
}
