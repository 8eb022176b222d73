// The progress map framework's module (named by ModulesRegistratorCommand): its server API and service (one per signed-in
// session, keeping each skin's last map), its controllers and command, the activators that find a skin's themed map by
// MapPopupKind, and the starter of its root controller. The themed maps register their popups in their own modules.
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.ProgressMap.API;
using BRITEVEX.ProgressMap.Command;
using BRITEVEX.ProgressMap.Controller;
using BRITEVEX.ProgressMap.Service;

namespace BRITEVEX.ProgressMap.Registration
{
    public class MapModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ProgressMapApi>().As<IProgressMapApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<ProgressMapService>().As<IProgressMapService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<CleanProgressMapCacheCommand>();

            builder.RegisterType<MapRootController>().ExternallyOwned();
            builder.RegisterType<MapSelectionController>().ExternallyOwned();
            builder.RegisterType<MapInfoController>().ExternallyOwned();
            builder.RegisterType<MapRulesController>().ExternallyOwned();
            builder.RegisterType<MapPaymentController>().ExternallyOwned();
            builder.RegisterType<ClanIntegrationController>().ExternallyOwned();

            builder.RegisterType<MapSelectionPopupActivator>();
            builder.RegisterType<MapSelectionConfigActivator>();
            builder.RegisterType<ClanUserInfoListActivator>();

            builder.RegisterType<MapModuleStarter>().As<IFeatureModuleStartable>().ExternallyOwned().SingleInstance();
        }
    }
}
