// Stand-in written from the program's callers: namespace Scene.V3 is used here but not held by this program.

namespace Scene.V3
{
}
