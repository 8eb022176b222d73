// Stand-in written from the program's callers: namespace Monosyne.Support is used here but not held by this program.

namespace Monosyne.Support
{
}
