// Stand-in written from the program's callers: namespace Monosyne.Rendering is used here but not held by this program.

namespace Monosyne.Rendering
{
}
