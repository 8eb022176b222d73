// Stand-in written from the program's callers: namespace Monosyne.Controllers is used here but not held by this program.

namespace Monosyne.Controllers
{
}
