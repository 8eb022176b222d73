// Stand-in written from the program's callers: namespace Monosyne.Helpers is used here but not held by this program.

namespace Monosyne.Helpers
{
}
