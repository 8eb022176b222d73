// Stand-in written from the program's callers: namespace ReelsEngine.Core.Model is used here but not held by this program.

namespace ReelsEngine.Core.Model
{
}
