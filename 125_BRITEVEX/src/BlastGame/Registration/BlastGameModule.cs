/*
 * Wires the Blast game feature into the Autofac container and gives the modules orchestrator a
 * starter for it. Register adds the starter as a single IFeatureModuleStartable, the controllers
 * and commands as externally owned types, and the service and wall-trade providers behind their
 * interfaces. It then calls RegisterViews for the popups, panels and widget views. The starter
 * names the feature and builds BlastGameRootController in the view context it is given.
 */
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.BlastGame.Controller;
using BRITEVEX.BlastGame.Command;
using BRITEVEX.BlastGame.Service;
using BRITEVEX.BlastGame.UI;
using BRITEVEX.BlastGame.UI.Popups;
using BRITEVEX.BlastGame.UI.ProgressPanel;
using BRITEVEX.BlastGame.UI.ProgressiveJackpot;
using BRITEVEX.BlastGame.Tutorial.UI;
using BRITEVEX.BlastGame.Tutorial.Command;
using BRITEVEX.BlastGame.Widget;
using BRITEVEX.BlastGame.WallTrade;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.BlastGame.WallTrade.Provider;
using BRITEVEX.BlastGame.WallTrade.Command;
using BRITEVEX.BlastGame.Tutorial.Controller;

namespace BRITEVEX.BlastGame.Registration
{
    public class BlastGameModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // A single starter instance for the container, exposed only through
            // IFeatureModuleStartable.
            builder.RegisterType<BlastGameModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();

            // ExternallyOwned keeps Autofac from disposing these instances when their lifetime
            // scope ends, so disposal falls to the code that creates them.
            builder.RegisterType<BlastGameRootController>().ExternallyOwned();
            builder.RegisterType<BlastGameStartCommand>().ExternallyOwned();
            builder.RegisterType<BlastGameOpenTutorialCommand>().ExternallyOwned();
            builder.RegisterType<BlastGamePopupCustomizationCommand>().ExternallyOwned();
            builder.RegisterType<BlastGamePopupController>().ExternallyOwned();
            builder.RegisterType<BlastGameProgressPanelController>().ExternallyOwned();
            builder.RegisterType<BlastGameTutorialController>().ExternallyOwned();
            // One settings instance per lifetime scope tagged "Authenticated"; Autofac fails to
            // resolve it from a scope that has no such tagged ancestor.
            builder.RegisterType<BlastGameSettings>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BlastGameWidgetController>().ExternallyOwned();
            // Uses Autofac's default per-dependency lifetime, so each consumer gets its own
            // service instance and its own cached feature model. The tutorial controller loads
            // board info itself when its copy is Empty.
            builder.RegisterType<BlastGameService>().As<IBlastGameService>();
            builder.RegisterType<BlastGameJackpotController>().ExternallyOwned();
            
            // These register the feature's implementations of the wall-trade interfaces, so
            // wall-trade code reaches Blast game items, icons, status and the ask screen only
            // through those interfaces.
            builder.RegisterType<WallTradeSupportBlastGameProvider>().As<IWallTradeSupportFeatureProvider>();
            builder.RegisterType<BlastGameWallTradeItemInfoProvider>().As<IWallTradeItemInfoProvider>();
            builder.RegisterType<BlastGameWallTradeIconComponentFactory>().As<IWallTradeIconComponentFactory>();
            builder.RegisterType<BlastGameWallTradeStatusInfoProvider>().As<IWallTradeStatusInfoProvider>();
            builder.RegisterType<OpenBlastGameWallAskScreenCommand>().As<IOpenWallFeatureAskScreenCommand>();
            
            // Views go into the same builder and, like the controllers, are all externally owned.
            RegisterViews(builder);
        }
        
        private void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<BlastGameWidgetView>().ExternallyOwned();
            builder.RegisterType<JackpotHolderView>().ExternallyOwned();
            builder.RegisterType<BlastGameProgressPanel>().ExternallyOwned();
            builder.RegisterType<BlastGameWelcomePopup>().ExternallyOwned();
            
            builder.RegisterType<BlastGameSuperWinPopup>().ExternallyOwned();
            builder.RegisterType<BlastGameSmallWinPopup>().ExternallyOwned();
            builder.RegisterType<BlastGameLosePopup>().ExternallyOwned();
            builder.RegisterType<BlastGameGrandWinPopup>().ExternallyOwned();
            builder.RegisterType<BlastGameGoNextBoardPopup>().ExternallyOwned();
            builder.RegisterType<BlastGameGoAgainPopup>().ExternallyOwned();
            builder.RegisterType<BlastGamePopup>().ExternallyOwned();
            builder.RegisterType<BlastGameTutorialPopup>().ExternallyOwned();
            
            builder.RegisterType<BlastGameJackpotWinPopup>().ExternallyOwned();
            builder.RegisterType<BlastGameGoBackPopup>().ExternallyOwned();
        }
    }

    /// <summary>
    /// The base class takes the orchestrator and thread environment; this subclass only supplies
    /// the feature list, its name and how to build the root controller.
    /// </summary>
    public class BlastGameModuleStarter : FeatureModuleStarterBase
    {
        public BlastGameModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) :
            base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// A new one-element array is built on each read.
        /// </summary>
        public override IEnumerable<GameFeature> Features => new[] { GameFeature.BlastGame };

        protected override string FeatureName => "BlastGame";

        /// <summary>
        /// Builds the root controller through the controller factory, attached to the view context
        /// that the base class passes in.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<BlastGameRootController>().WithContext(viewContext).Build();
        }
    }
}
