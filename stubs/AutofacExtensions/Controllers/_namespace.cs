// Stand-in written from the program's callers: namespace AutofacExtensions.Controllers is used here but not held by this program.

namespace AutofacExtensions.Controllers
{
}
