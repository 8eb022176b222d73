// Stand-in written from the program's callers: namespace Monosyne.Content.SceneStates is used here but not held by this program.

namespace Monosyne.Content.SceneStates
{
}
