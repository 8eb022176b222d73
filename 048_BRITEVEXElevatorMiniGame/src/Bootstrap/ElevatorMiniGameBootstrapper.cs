/*
 * Module entry point that registers the feature's application-level types by delegating to the
 * scope configuration's ConfigureModule.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.ElevatorMiniGame.Bootstrap
{
    public class ElevatorMiniGameBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            ElevatorMiniGameScopeConfiguration.ConfigureModule(builder);
        }
    }
}
