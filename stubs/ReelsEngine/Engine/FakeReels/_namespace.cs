// Stand-in written from the program's callers: namespace ReelsEngine.Engine.FakeReels is used here but not held by this program.

namespace ReelsEngine.Engine.FakeReels
{
}
