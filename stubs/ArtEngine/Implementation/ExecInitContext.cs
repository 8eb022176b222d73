// Stand-in written from the program's callers: ArtEngine.Implementation.ExecInitContext is used here but not held by this program.

namespace ArtEngine.Implementation
{
    public partial class ExecInitContext
    {
    }
}
