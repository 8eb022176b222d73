// Stand-in written from the program's callers: namespace BRITEVEX.AnimationActions.Sequences is used here but not held by this program.

namespace BRITEVEX.AnimationActions.Sequences
{
}
