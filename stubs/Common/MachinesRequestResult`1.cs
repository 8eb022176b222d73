// Stand-in written from the program's callers: Common.MachinesRequestResult is used here but not held by this program.

namespace Common
{
    public partial class MachinesRequestResult<T>
    {
    }
}
