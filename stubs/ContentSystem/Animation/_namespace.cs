// Stand-in written from the program's callers: namespace ContentSystem.Animation is used here but not held by this program.

namespace ContentSystem.Animation
{
}
