// Stand-in written from the program's callers: namespace ReelsEngine.Prioritized is used here but not held by this program.

namespace ReelsEngine.Prioritized
{
}
