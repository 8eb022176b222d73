// Stand-in written from the program's callers: namespace Monosyne.Math is used here but not held by this program.

namespace Monosyne.Math
{
}
