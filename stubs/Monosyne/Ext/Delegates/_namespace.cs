// Stand-in written from the program's callers: namespace Monosyne.Ext.Delegates is used here but not held by this program.

namespace Monosyne.Ext.Delegates
{
}
