/*
 * Registers MiniGameServiceApi as IMiniGameServiceApi, with one instance per lifetime scope tagged
 * "Authenticated". Autofac fails to resolve it outside such a scope.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.MiniGameService.API.Registration
{
    public class MiniGameServiceApiModule : IModuleBootstrapper
    {
        #region Implementation of IModuleBootstrapper
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MiniGameServiceApi>().As<IMiniGameServiceApi>().InstancePerMatchingLifetimeScope("Authenticated");
        }
        #endregion
    }
}
