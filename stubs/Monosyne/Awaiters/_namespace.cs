// Stand-in written from the program's callers: namespace Monosyne.Awaiters is used here but not held by this program.

namespace Monosyne.Awaiters
{
}
