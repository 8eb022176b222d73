// The roulette bonus view's module (named by ModulesRegistratorCommand, held by no file): its root controller, started
// for a player with the casino bonus (the bonus whose view it hosts), the view's controller and its resource loader.
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.RouletteBonusView.Command;
using BRITEVEX.RouletteBonusView.Controller;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.RouletteBonusView.Registration
{
    public class RouletteBonusViewModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RouletteBonusViewStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<RouletteBonusViewRootController>().ExternallyOwned();
            builder.RegisterType<RouletteBonusViewController>().ExternallyOwned();
            builder.RegisterType<ResourceLoaderCommand>();
        }
    }

    public class RouletteBonusViewStarter : FeatureModuleStarterBase
    {
        public RouletteBonusViewStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "RouletteBonusView";

        public override IEnumerable<GameFeature> Features
        {
            get { yield return GameFeature.CasinoBonusBaseLayer; }
        }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<RouletteBonusViewRootController>().WithContext(viewContext).Build();
        }
    }
}
