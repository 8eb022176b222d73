using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SicBo.API;
using BRITEVEX.SicBo.Command;
using BRITEVEX.SicBo.Controller;
using BRITEVEX.SicBo.Service;

namespace BRITEVEX.SicBo.Registration
{
    /// <summary>
    /// Registers the sic bo (dice) bonus feature, as 125/CasinoBonusBL's module registers the roulette's: the starter
    /// for the SicBo segment, the root controller that starts the rounds and the round's controller, the service and
    /// the API (one per signed-in session), and the scene loader command.
    /// </summary>
    public class SicBoModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SicBoStarter>().As<IFeatureModuleStartable>().SingleInstance();

            builder.RegisterType<SicBoRootController>().ExternallyOwned();
            builder.RegisterType<SicBoController>().ExternallyOwned();
            builder.RegisterType<SicBoService>().As<ISicBoService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<SicBoApi>().As<ISicBoApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<ResourceLoaderCommand>();
        }
    }

    /// <summary>Starts the SicBo feature for the SicBo segment and builds its root controller.</summary>
    public class SicBoStarter : FeatureModuleStarterBase
    {
        public SicBoStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "SicBo";

        public override IEnumerable<GameFeature> Features
        {
            get { yield return GameFeature.SicBo; }
        }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<SicBoRootController>().WithContext(viewContext).Build();
        }
    }
}
