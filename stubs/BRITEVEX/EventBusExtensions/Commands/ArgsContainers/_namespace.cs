// Stand-in written from the program's callers: namespace BRITEVEX.EventBusExtensions.Commands.ArgsContainers is used here but not held by this program.

namespace BRITEVEX.EventBusExtensions.Commands.ArgsContainers
{
}
