// Stand-in written from the program's callers: namespace Monosyne.Utils.Numbers is used here but not held by this program.

namespace Monosyne.Utils.Numbers
{
}
