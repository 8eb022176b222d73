// Stand-in for the framework's module starter contract (BRITEVEX.Orchestrator.Registration.IModuleStartable): a
// feature module that starts in every signed-in session, whatever the player's flags (the orchestrator starts it
// with the feature modules, once per session).
namespace BRITEVEX.Orchestrator.Registration
{
    public interface IModuleStartable
    {
        void Start();
    }
}
