// Stand-in written from the program's callers: namespace Monosyne.Misc is used here but not held by this program.

namespace Monosyne.Misc
{
}
