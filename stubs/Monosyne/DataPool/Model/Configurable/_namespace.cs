// Stand-in written from the program's callers: namespace Monosyne.DataPool.Model.Configurable is used here but not held by this program.

namespace Monosyne.DataPool.Model.Configurable
{
}
