// Stand-in written from the program's callers: namespace BRITEVEX.EventBusExtensions.Commands.Topics is used here but not held by this program.

namespace BRITEVEX.EventBusExtensions.Commands.Topics
{
}
