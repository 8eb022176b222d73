// Stand-in written from the program's callers: namespace Common.Controllers.Events is used here but not held by this program.

namespace Common.Controllers.Events
{
}
