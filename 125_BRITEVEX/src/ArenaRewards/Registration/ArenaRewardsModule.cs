/*
 * Registers the arena reward API, service and model builder with Autofac. The API is shared within
 * each lifetime scope tagged "Authenticated", and the other two get a new instance on each
 * resolve.
 */
using Autofac;
using BRITEVEX.ArenaRewards.Api;
using BRITEVEX.ArenaRewards.API;
using BRITEVEX.ArenaRewards.Model;
using BRITEVEX.ArenaRewards.Service;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.ArenaRewards.Registration
{
    // ReSharper disable once UnusedMember.Global
    public class ArenaRewardsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ArenaRewardsApi>()
                .As<IArenaRewardsApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<ArenaRewardsService>()
                .As<IArenaRewardsService>();
            
            // Registered as its concrete type because the service takes it directly.
            builder.RegisterType<ArenaRewardsModelBuilder>();
        }
    }
}
