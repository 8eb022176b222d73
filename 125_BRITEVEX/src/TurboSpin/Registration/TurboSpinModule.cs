/*
 * Registers the turbo spin feature with Autofac. The module starter is a single instance exposed
 * as IFeatureModuleStartable. The root controller, slot controller and settings are externally
 * owned, so the container does not dispose them. The starter reports GameFeature.TurboSpin under
 * the name "TurboSpin" and builds the root controller through the controller factory.
 */
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TurboSpin.Controller;
using BRITEVEX.TurboSpin.Settings;

namespace BRITEVEX.TurboSpin.Registration
{
    public class TurboSpinModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TurboSpinModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();

            builder.RegisterType<TurboSpinRootController>().ExternallyOwned();
            builder.RegisterType<TurboSpinSlotController>().ExternallyOwned();
            builder.RegisterType<TurboSpinSettings>().ExternallyOwned();
        }
    }

    public class TurboSpinModuleStarter : FeatureModuleStarterBase
    {
        public TurboSpinModuleStarter(IModulesOrchestrator modulesOrchestrator,
            IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeature> Features => new[] {GameFeature.TurboSpin};

        protected override string FeatureName => "TurboSpin";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory,
            SF.Common.UI.IViewContext viewContext)
        {
            // The root controller's dependencies are resolved by the factory; it creates its slot
            // child on its own.
            return controllerFactory.CreateEx<TurboSpinRootController>().Build();
        }
    }
}
