// Stand-in written from the program's callers: namespace ReelsEngine.Configs is used here but not held by this program.

namespace ReelsEngine.Configs
{
}
