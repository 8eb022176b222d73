// Stand-in written from the program's callers: namespace ContentSystem.Components is used here but not held by this program.

namespace ContentSystem.Components
{
}
