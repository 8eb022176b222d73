// Stand-in written from the program's callers: namespace EventBusExtensions.Commands is used here but not held by this program.

namespace EventBusExtensions.Commands
{
}
