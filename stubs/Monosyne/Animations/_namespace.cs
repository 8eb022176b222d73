// Stand-in written from the program's callers: namespace Monosyne.Animations is used here but not held by this program.

namespace Monosyne.Animations
{
}
