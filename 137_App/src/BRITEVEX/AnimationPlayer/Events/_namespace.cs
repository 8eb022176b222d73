// Stand-in written from the program's callers: namespace BRITEVEX.AnimationPlayer.Events is used here but not held by this program.

namespace BRITEVEX.AnimationPlayer.Events
{
}
