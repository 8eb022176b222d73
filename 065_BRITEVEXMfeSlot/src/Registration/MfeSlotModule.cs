/*
 * Registers the MFE slot feature with Autofac: the starter as a single IFeatureModuleStartable,
 * the API and service once per lifetime scope tagged Authenticated, and the controllers and
 * download popup as externally owned.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.MfeSlot.Api;
using BRITEVEX.MfeSlot.Controllers;
using BRITEVEX.MfeSlot.Service;
using BRITEVEX.MfeSlot.UI;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.MfeSlot.Registration
{
    public class MfeSlotModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MfeSlotStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<MfeSlotApi>().As<IMfeSlotApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<MfeSlotService>().As<IMfeSlotService>().InstancePerMatchingLifetimeScope("Authenticated");
            //Extra controllers
            builder.RegisterType<MfeSlotRootController>().ExternallyOwned();
            // ExternallyOwned keeps the container from disposing these instances, so their
            // lifetime is left to whoever builds them through the controller factory.
            builder.RegisterType<MfeFlowController>().ExternallyOwned();
            builder.RegisterType<MfeSlotDownloadController>().ExternallyOwned();
            builder.RegisterType<MfeSlotLaunchGameController>().ExternallyOwned();

            //Views
            builder.RegisterType<MfeSlotDownloadPopup>().ExternallyOwned();
        }
    }
}
