// Stand-in written from the program's callers: namespace ReelsEngine.TextUtils is used here but not held by this program.

namespace ReelsEngine.TextUtils
{
}
