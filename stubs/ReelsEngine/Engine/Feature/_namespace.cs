// Stand-in written from the program's callers: namespace ReelsEngine.Engine.Feature is used here but not held by this program.

namespace ReelsEngine.Engine.Feature
{
}
