// Stand-in written from the program's callers: namespace AnimationActions.Bezier is used here but not held by this program.

namespace AnimationActions.Bezier
{
}
