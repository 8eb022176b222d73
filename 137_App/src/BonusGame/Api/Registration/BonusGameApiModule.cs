using Autofac;
using BonusGame.Api.Service;
using BonusGame.Api.Service.V1;
using BonusGame.Api.Service.V2;
using BRITEVEX.AutofacExtensions;

namespace BonusGame.Api.Registration
{
    /// <summary>
    /// The bonus game service's API, one for the signed-in session (the "Authenticated" scope), serving its list, first
    /// and second version calls.
    /// </summary>
    public class BonusGameApiModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<BonusGameServiceApi>()
                .As<IBonusGameServiceInfoApi>()
                .As<IBonusGameServiceV1Api>()
                .As<IBonusGameServiceV2Api>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
