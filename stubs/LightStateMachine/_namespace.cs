// Stand-in written from the program's callers: namespace LightStateMachine is used here but not held by this program.

namespace LightStateMachine
{
}
