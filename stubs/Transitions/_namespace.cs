// Stand-in written from the program's callers: namespace Transitions is used here but not held by this program.

namespace Transitions
{
}
