// Stand-in written from the program's callers: namespace GameStateMachine.Event is used here but not held by this program.

namespace GameStateMachine.Event
{
}
