using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Cheat.Registration
{
    /// <summary>
    /// The cheat feature's module, named by ModulesRegistratorCommand. The tree holds none of the feature's own classes
    /// (no file declares a BRITEVEX.Cheat namespace; only 125/SlotoHeroes, not in the build, names its "SM.Cheat" topic,
    /// and the machines' jackpot cheat popup is registered by the slot's bootstrapper), so it registers nothing.
    /// </summary>
    public class CheatModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
        }
    }
}
