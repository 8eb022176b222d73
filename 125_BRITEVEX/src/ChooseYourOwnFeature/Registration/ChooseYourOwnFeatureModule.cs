/*
 * Registers the feature's types with Autofac and supplies the starter that builds its root
 * controller. The starter and the data cache are single instances. Controllers, views and
 * presenters are ExternallyOwned, so the container does not dispose them and whoever creates them
 * must.
 */
using Autofac;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ChooseYourOwnFeature.API;
using BRITEVEX.ChooseYourOwnFeature.Controllers;
using BRITEVEX.ChooseYourOwnFeature.Presenter;
using BRITEVEX.ChooseYourOwnFeature.View;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using System.Collections.Generic;

namespace BRITEVEX.ChooseYourOwnFeature.Registration
{
    public class ChooseYourOwnFeatureModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Exposed only as IModuleStartable, so it is resolved through that interface.
            builder.RegisterType<ChooseYourOwnFeatureModuleStarter>().As<IModuleStartable>().SingleInstance();

            builder.RegisterType<ChooseYourOwnFeatureRootController>().ExternallyOwned();
            builder.RegisterType<ChooseYourOwnFeatureController>().ExternallyOwned();
            builder.RegisterType<ChooseYourOwnFeatureSelectorController>().ExternallyOwned();
            builder.RegisterType<ChooseYourOwnFeatureCenterPanelController>().ExternallyOwned();
            builder.RegisterType<ChooseYourOwnFeatureTopPanelController>().ExternallyOwned();

            builder.RegisterType<ChooseYourOwnFeaturePopup>().ExternallyOwned();
            builder.RegisterType<ChooseYourOwnFeatureSelectorItemView>().ExternallyOwned();

            builder.RegisterType<ChooseYourOwnFeatureSelectorPresenter>().ExternallyOwned();
            builder.RegisterType<ChooseYourOwnFeatureSelectorItemPresenter>().ExternallyOwned();
            builder.RegisterType<ChooseYourOwnFeatureBottomPanelPresenter>().ExternallyOwned();
            builder.RegisterType<ChooseYourOwnFeatureCenterPanelPresenter>().ExternallyOwned();
            builder.RegisterType<ChooseYourOwnFeatureTopPanelPresenter>().ExternallyOwned();

            // One shared cache per container, resolved through IChooseYourOwnFeatureDataCache.
            builder.RegisterType<ChooseYourOwnFeatureDataCache>().As<IChooseYourOwnFeatureDataCache>().SingleInstance();
        }
    }

    /// <summary>
    /// The base class receives the orchestrator and thread environment and calls
    /// BuildRootController with a controller factory and view context.
    /// </summary>
    public class ChooseYourOwnFeatureModuleStarter : FeatureModuleStarterBase
    {
        public ChooseYourOwnFeatureModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment) { }

        /// <summary>
        /// Declares no game features; the array is empty.
        /// </summary>
        public override IEnumerable<GameFeature> Features => new GameFeature[] { };

        protected override string FeatureName => "ChooseYourOwnFeatureModule";

        /// <summary>
        /// Builds the root controller with the given view context attached.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<ChooseYourOwnFeatureRootController>()
                .WithContext(viewContext)
                .Build();
        }
    }
}
