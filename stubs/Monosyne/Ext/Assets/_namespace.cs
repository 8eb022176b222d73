// Stand-in written from the program's callers: namespace Monosyne.Ext.Assets is used here but not held by this program.

namespace Monosyne.Ext.Assets
{
}
