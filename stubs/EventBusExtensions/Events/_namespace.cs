// Stand-in written from the program's callers: namespace EventBusExtensions.Events is used here but not held by this program.

namespace EventBusExtensions.Events
{
}
