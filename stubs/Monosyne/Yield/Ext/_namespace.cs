// Stand-in written from the program's callers: namespace Monosyne.Yield.Ext is used here but not held by this program.

namespace Monosyne.Yield.Ext
{
}
