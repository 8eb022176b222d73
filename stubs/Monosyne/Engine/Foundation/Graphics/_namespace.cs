// Stand-in written from the program's callers: namespace Monosyne.Engine.Foundation.Graphics is used here but not held by this program.

namespace Monosyne.Engine.Foundation.Graphics
{
}
