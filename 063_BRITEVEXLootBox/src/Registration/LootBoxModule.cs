/*
 * Registers the loot box types with Autofac. The starter is one shared IFeatureModuleStartable,
 * and the root controller is externally owned, so the container does not dispose it.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.LootBox.API;
using BRITEVEX.LootBox.Bootstrap;
using BRITEVEX.LootBox.Service;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.LootBox.Registration
{
    public class LootBoxModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LootBoxStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<LootBoxRootController>().ExternallyOwned();

            // The service and the API resolve only inside a lifetime scope tagged "Authenticated",
            // with one instance per such scope.
            builder.RegisterType<LootBoxService>().As<ILootBoxService>().InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<LootBoxApi>().As<ILootBoxApi>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
