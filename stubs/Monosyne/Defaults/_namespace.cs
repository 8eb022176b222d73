// Stand-in written from the program's callers: namespace Monosyne.Defaults is used here but not held by this program.

namespace Monosyne.Defaults
{
}
