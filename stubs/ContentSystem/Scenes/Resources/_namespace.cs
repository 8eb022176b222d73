// Stand-in written from the program's callers: namespace ContentSystem.Scenes.Resources is used here but not held by this program.

namespace ContentSystem.Scenes.Resources
{
}
