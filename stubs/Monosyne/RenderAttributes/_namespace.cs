// Stand-in written from the program's callers: namespace Monosyne.RenderAttributes is used here but not held by this program.

namespace Monosyne.RenderAttributes
{
}
