// Stand-in written from the program's callers: namespace Monosyne.Ext.Comparers is used here but not held by this program.

namespace Monosyne.Ext.Comparers
{
}
