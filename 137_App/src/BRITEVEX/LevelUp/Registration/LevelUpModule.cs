using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.LevelUp.Registration
{
    /// <summary>
    /// The level-up feature's module, named by ModulesRegistratorCommand. The tree holds none of the feature's own classes
    /// (only its API's model and command namespaces, which 125/Machines' level-up popup component names; the machines host
    /// registers that component's allower), so it registers nothing.
    /// </summary>
    public class LevelUpModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
        }
    }
}
