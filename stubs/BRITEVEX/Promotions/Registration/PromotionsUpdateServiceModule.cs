// Stand-in for the framework's registration of the promotions refresh: one for the signed-in session (the
// "Authenticated" scope).
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Promotions.Registration
{
    public class PromotionsUpdateServiceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PromotionsUpdateService>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
