// Stand-in written from the program's callers: namespace Monosyne.Scene.Common.Texts is used here but not held by this program.

namespace Monosyne.Scene.Common.Texts
{
}
