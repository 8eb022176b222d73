// Stand-in written from the program's callers: namespace Monosyne.Fsm.Utils is used here but not held by this program.

namespace Monosyne.Fsm.Utils
{
}
