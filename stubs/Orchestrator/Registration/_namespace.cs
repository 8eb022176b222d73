// Stand-in written from the program's callers: namespace Orchestrator.Registration is used here but not held by this program.

namespace Orchestrator.Registration
{
}
