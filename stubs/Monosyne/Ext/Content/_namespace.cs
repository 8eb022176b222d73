// Stand-in written from the program's callers: namespace Monosyne.Ext.Content is used here but not held by this program.

namespace Monosyne.Ext.Content
{
}
