// Stand-in written from the program's callers: Environment.OSVersion is used here but not held by this program.

namespace Environment
{
    public partial class OSVersion
    {
    }
}
