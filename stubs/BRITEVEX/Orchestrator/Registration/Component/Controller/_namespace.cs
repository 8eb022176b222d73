// Stand-in for the namespace BRITEVEX.Orchestrator.Registration.Component.Controller, which 098's rewarded videos controllers import; none of its members are used.
namespace BRITEVEX.Orchestrator.Registration.Component.Controller
{
}
