// Stand-in for the framework's restartable module contract (BRITEVEX.Orchestrator.Registration.IRestartableModuleBootstrapper):
// registers a feature's parts in the lifetime scope (tagged with the given scope name) that the feature's module starts
// and ends with, so a restart gets fresh ones.
using Autofac;

namespace BRITEVEX.Orchestrator.Registration
{
    public interface IRestartableModuleBootstrapper
    {
        void Register(string scope, ContainerBuilder builder);
    }
}
