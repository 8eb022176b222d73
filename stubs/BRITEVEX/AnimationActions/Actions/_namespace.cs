// Stand-in written from the program's callers: namespace BRITEVEX.AnimationActions.Actions is used here but not held by this program.

namespace BRITEVEX.AnimationActions.Actions
{
}
