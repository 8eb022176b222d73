// Stand-in for the framework's module contract (BRITEVEX.Orchestrator.Registration.IModuleStartable): a module that the
// orchestrator starts in each signed-in session, whatever the player's flags.
namespace BRITEVEX.Orchestrator.Registration
{
    public interface IModuleStartable
    {
        void Start();
    }
}
