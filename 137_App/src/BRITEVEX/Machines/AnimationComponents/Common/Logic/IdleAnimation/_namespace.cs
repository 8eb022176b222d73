// Stand-in written from the program's callers: namespace BRITEVEX.Machines.AnimationComponents.Common.Logic.IdleAnimation is used here but not held by this program.

namespace BRITEVEX.Machines.AnimationComponents.Common.Logic.IdleAnimation
{
}
