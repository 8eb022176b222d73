// Stand-in for the namespace BRITEVEX.Orchestrator.API.Modules, which 125/Widgets' module starter imports; none of its members are used.
namespace BRITEVEX.Orchestrator.API.Modules
{
}
