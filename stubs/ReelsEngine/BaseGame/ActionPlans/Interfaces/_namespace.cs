// Stand-in written from the program's callers: namespace ReelsEngine.BaseGame.ActionPlans.Interfaces is used here but not held by this program.

namespace ReelsEngine.BaseGame.ActionPlans.Interfaces
{
}
