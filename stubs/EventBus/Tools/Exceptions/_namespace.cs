// Stand-in written from the program's callers: namespace EventBus.Tools.Exceptions is used here but not held by this program.

namespace EventBus.Tools.Exceptions
{
}
