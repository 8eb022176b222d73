// Stand-in written from the program's callers: namespace Monosyne.MonoBridge.ActionTimers is used here but not held by this program.

namespace Monosyne.MonoBridge.ActionTimers
{
}
