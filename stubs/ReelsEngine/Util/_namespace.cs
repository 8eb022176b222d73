// Stand-in written from the program's callers: namespace ReelsEngine.Util is used here but not held by this program.

namespace ReelsEngine.Util
{
}
