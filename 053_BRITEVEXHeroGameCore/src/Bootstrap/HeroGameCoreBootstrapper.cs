/*
 * Plugs the hero game core into Autofac bootstrapping: Register passes the container builder to
 * HeroGameCoreScopeConfiguration.ConfigureModule, which performs this module's registrations.
 */
using BRITEVEX.AutofacExtensions;
using Autofac;

namespace BRITEVEX.HeroGameCore.Bootstrap
{
    public class HeroGameCoreBootstrapper : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            HeroGameCoreScopeConfiguration.ConfigureModule(builder);
        }
    }
}
