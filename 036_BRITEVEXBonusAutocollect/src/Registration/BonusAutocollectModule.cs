/*
 * Registers the bonus autocollect feature with Autofac: one shared module starter exposed as
 * IFeatureModuleStartable, the root controller that starter builds, and the service that
 * controller drives.
 */
using Autofac;

using SF.Common.Controllers.Infra;

using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusAutocollect.Controller;
using BRITEVEX.BonusAutocollect.Service;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.BonusAutocollect.Registration
{
    public class BonusAutocollectModule: IModuleBootstrapper
    {
        /// <summary>
        /// The controller is externally owned, so the container does not dispose it. The service
        /// gets one instance per lifetime scope tagged Authenticated, and resolving it outside such
        /// a scope fails.
        /// </summary>
        public void Register(ContainerBuilder builder)
        {
             // Module starter
            builder
                .RegisterType<BonusAutocollectModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();
  
            // Controllers
            builder
                .RegisterType<BonusAutocollectRootController>()
                .ExternallyOwned();

            // Services
            builder
                .RegisterType<BonusAutocollectService>()
                .As<IBonusAutocollectService>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
