// Stand-in written from the program's callers: namespace Monosyne.Scene.Actions is used here but not held by this program.

namespace Monosyne.Scene.Actions
{
}
