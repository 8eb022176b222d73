// Stand-in written from the program's callers: namespace Monosyne.Scene.Ext is used here but not held by this program.

namespace Monosyne.Scene.Ext
{
}
