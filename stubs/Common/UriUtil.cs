// Stand-in written from the program's callers: Common.UriUtil is used here but not held by this program.

namespace Common
{
    public partial class UriUtil
    {
    }
}
