// Stand-in written from the program's callers: namespace ReelsEngine.Sounds is used here but not held by this program.

namespace ReelsEngine.Sounds
{
}
