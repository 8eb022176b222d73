// Stand-in written from the program's callers: namespace Monosyne.Renderers.Model is used here but not held by this program.

namespace Monosyne.Renderers.Model
{
}
