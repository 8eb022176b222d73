// Stand-in written from the program's callers: namespace Monosyne.StateMachines is used here but not held by this program.

namespace Monosyne.StateMachines
{
}
