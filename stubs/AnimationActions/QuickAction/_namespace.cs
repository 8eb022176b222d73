// Stand-in written from the program's callers: namespace AnimationActions.QuickAction is used here but not held by this program.

namespace AnimationActions.QuickAction
{
}
