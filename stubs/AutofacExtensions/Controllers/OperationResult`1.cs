// Stand-in written from the program's callers: AutofacExtensions.Controllers.OperationResult is used here but not held by this program.

namespace AutofacExtensions.Controllers
{
    public partial class OperationResult<T>
    {
    }
}
