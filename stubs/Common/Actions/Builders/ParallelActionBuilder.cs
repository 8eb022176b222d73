// Stand-in written from the program's callers: Common.Actions.Builders.ParallelActionBuilder is used here but not held by this program.

namespace Common.Actions.Builders
{
    public partial class ParallelActionBuilder
    {
    }
}
