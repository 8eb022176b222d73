// Stand-in written from the program's callers: namespace Core.Controllers.Scenarios is used here but not held by this program.

namespace Core.Controllers.Scenarios
{
}
