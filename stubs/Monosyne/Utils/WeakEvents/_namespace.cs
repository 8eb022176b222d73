// Stand-in written from the program's callers: namespace Monosyne.Utils.WeakEvents is used here but not held by this program.

namespace Monosyne.Utils.WeakEvents
{
}
