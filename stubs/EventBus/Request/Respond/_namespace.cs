// Stand-in written from the program's callers: namespace EventBus.Request.Respond is used here but not held by this program.

namespace EventBus.Request.Respond
{
}
