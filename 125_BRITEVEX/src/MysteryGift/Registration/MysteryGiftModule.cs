/*
 * Registers the mystery bonus API client and the bonus service with Autofac, so that each is
 * shared within a lifetime scope tagged Authenticated.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.MysteryGift.API.Service;
using BRITEVEX.MysteryGift.Service;
using BRITEVEX.MysteryGift.Service.Api;

namespace BRITEVEX.MysteryGift.Registration
{
    public class MysteryGiftModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Resolving either type needs an enclosing scope tagged Authenticated; Autofac throws
            // when none matches.
            builder.RegisterType<MysteryBonusApi>().As<IMysteryBonusApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<MysteryGiftBonusService>().As<IMysteryGiftBonusService>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
