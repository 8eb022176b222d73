// Stand-in written from the program's callers: namespace ReelsEngine.HugeReel.Spin is used here but not held by this program.

namespace ReelsEngine.HugeReel.Spin
{
}
