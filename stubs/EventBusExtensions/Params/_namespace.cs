// Stand-in written from the program's callers: namespace EventBusExtensions.Params is used here but not held by this program.

namespace EventBusExtensions.Params
{
}
