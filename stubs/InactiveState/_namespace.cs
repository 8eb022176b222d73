// Stand-in written from the program's callers: namespace InactiveState is used here but not held by this program.

namespace InactiveState
{
}
