// Stand-in written from the program's callers: namespace BRITEVEX.Shared.Common.Events.CommandProxies is used here but not held by this program.

namespace BRITEVEX.Shared.Common.Events.CommandProxies
{
}
