// Stand-in written from the program's callers: namespace Fsm.States is used here but not held by this program.

namespace Fsm.States
{
}
