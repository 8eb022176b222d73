// Stand-in written from the program's callers: namespace Monosyne.Resource.Scene.V3 is used here but not held by this program.

namespace Monosyne.Resource.Scene.V3
{
}
