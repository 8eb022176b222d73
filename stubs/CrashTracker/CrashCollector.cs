// Stand-in written from the program's callers: CrashTracker.CrashCollector is used here but not held by this program.

namespace CrashTracker
{
    public partial class CrashCollector
    {
    }
}
