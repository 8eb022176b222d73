// Stand-in written from the program's callers: namespace Monosyne.Media is used here but not held by this program.

namespace Monosyne.Media
{
}
