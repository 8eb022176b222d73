// Stand-in written from the program's callers: namespace BRITEVEX.Orchestrator.Internal is used here but not held by this program.

namespace BRITEVEX.Orchestrator.Internal
{
}
