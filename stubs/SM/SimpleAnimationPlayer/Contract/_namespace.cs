// Stand-in written from the program's callers: namespace SM.SimpleAnimationPlayer.Contract is used here but not held by this program.

namespace SM.SimpleAnimationPlayer.Contract
{
}
