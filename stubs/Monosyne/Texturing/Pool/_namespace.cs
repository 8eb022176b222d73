// Stand-in written from the program's callers: namespace Monosyne.Texturing.Pool is used here but not held by this program.

namespace Monosyne.Texturing.Pool
{
}
