// Stand-in written from the program's callers: namespace BRITEVEX.Animation.AnimationControllers is used here but not held by this program.

namespace BRITEVEX.Animation.AnimationControllers
{
}
