// Stand-in written from the program's callers: namespace Monosyne.Scene.V3.BackgroundImage is used here but not held by this program.

namespace Monosyne.Scene.V3.BackgroundImage
{
}
