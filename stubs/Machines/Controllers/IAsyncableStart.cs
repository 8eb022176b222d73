// Stand-in written from the program's callers: Machines.Controllers.IAsyncableStart is used here but not held by this program.

namespace Machines.Controllers
{
    public partial interface IAsyncableStart
    {
    }
}
