// Stand-in written from the program's callers: namespace CrashTracker is used here but not held by this program.

namespace CrashTracker
{
}
