// Stand-in written from the program's callers: namespace Monosyne.Ext.UnityProxies is used here but not held by this program.

namespace Monosyne.Ext.UnityProxies
{
}
