// Stand-in written from the program's callers: namespace ReelsEngine.Helpers is used here (125/DoorsGame's views) but not held by this program.

namespace ReelsEngine.Helpers
{
}
