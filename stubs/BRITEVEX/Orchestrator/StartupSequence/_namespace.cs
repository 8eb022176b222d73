// Stand-in for the framework's namespace BRITEVEX.Orchestrator.StartupSequence: 035 names it; nothing it uses from it is
// in the build.
namespace BRITEVEX.Orchestrator.StartupSequence
{
}
