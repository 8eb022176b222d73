// Stand-in written from the program's callers: namespace ReelsEngine.FreeGame.StateMachine.Transitions is used here but not held by this program.

namespace ReelsEngine.FreeGame.StateMachine.Transitions
{
}
