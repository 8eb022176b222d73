// Stand-in written from the program's callers: Environment.StackTrace is used here but not held by this program.

namespace Environment
{
    public partial class StackTrace
    {
    }
}
