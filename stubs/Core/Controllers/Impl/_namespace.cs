// Stand-in written from the program's callers: namespace Core.Controllers.Impl is used here but not held by this program.

namespace Core.Controllers.Impl
{
}
