/*
 * Registers the Pachinko feature's controllers, commands, presenters, services, storage and views
 * with an Autofac ContainerBuilder. Register adds all non-view types and finishes by calling
 * RegisterViews for the popup and view classes. Three lifetimes are used: SingleInstance for one
 * shared object per container, InstancePerMatchingLifetimeScope for one object per scope tagged
 * "Authenticated", and Autofac's default of a new instance on each resolve for plain
 * registrations. ExternallyOwned marks types whose disposal is left to whoever resolves them
 * rather than to the container.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Pachinko.Analytics;
using BRITEVEX.Pachinko.API.Tooltip;
using BRITEVEX.Pachinko.Command;
using BRITEVEX.Pachinko.Command.EventBus;
using BRITEVEX.Pachinko.Command.Startup;
using BRITEVEX.Pachinko.Controller;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Service;
using BRITEVEX.Pachinko.Simulation;
using BRITEVEX.Pachinko.Simulation.Model.Builder;
using BRITEVEX.Pachinko.Trigger;
using BRITEVEX.Pachinko.Trigger.Service;
using BRITEVEX.Pachinko.View;
using BRITEVEX.Pachinko.View.Pins;
using BRITEVEX.Pachinko.View.Popups;
using BRITEVEX.Pachinko.View.Presenter;
using BRITEVEX.Pachinko.View.Presenter.Tooltips;
using BRITEVEX.Pachinko.View.Tooltips;

namespace BRITEVEX.Pachinko.Registration
{
    public class PachinkoModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // The starter is exposed only as IFeatureModuleStartable, one per container, and the
            // container never disposes it.
            builder.RegisterType<PachinkoModuleStarter>()
                .As<IFeatureModuleStartable>()
                .ExternallyOwned()
                .SingleInstance();
            // Resolving the notifier outside a lifetime scope tagged "Authenticated" fails with a
            // DependencyResolutionException; inside one, every resolve in that scope and its
            // children shares a single instance.
            builder.RegisterType<PachinkoTriggerService>()
                .As<IPachinkoTriggerNotifierService>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            // Controllers get a new instance per resolve and are not disposed by the container, so
            // their owner must dispose them if they implement IDisposable.
            builder.RegisterType<PachinkoGameController>().ExternallyOwned();
            builder.RegisterType<PachinkoRootController>().ExternallyOwned();
            builder.RegisterType<PachinkoStartDeluxeController>().ExternallyOwned();
            builder.RegisterType<PachinkoBallDropsController>().ExternallyOwned();
            builder.RegisterType<PachinkoIntroController>().ExternallyOwned();
            builder.RegisterType<PachinkoJackpotPlayerController>().ExternallyOwned();
            builder.RegisterType<PachinkoShowGameResultController>().ExternallyOwned();

            // Commands, loaders, builders and providers below use the default lifetime: each
            // resolve creates a fresh instance, and disposable ones are released with the scope
            // that created them.
            builder.RegisterType<PachinkoPrepareAssetsCommand>();
            builder.RegisterType<PachinkoAddPinsCommand>();
            builder.RegisterType<PachinkoAddHeatPinCommand>();
            builder.RegisterType<PachinkoCreateViewsCommand>();
            builder.RegisterType<PachinkoUpdateBucketsConfigCommand>();
            builder.RegisterType<PachinkoGetPathCommand>();
            builder.RegisterType<PachinkoLoadConfigCommand>();
            builder.RegisterType<PachinkoAdjustPathScaleCommand>();
            builder.RegisterType<PachinkoInitRemoteDataCommand>();
            builder.RegisterType<PachinkoGetSimPathCommand>();
            builder.RegisterType<PachinkoSetupConfigCommand>();
            builder.RegisterType<PachinkoJsonConfigLoader>();
            builder.RegisterType<PachinkoJackpotPathsPreloader>();
            builder.RegisterType<PachinkoCreateSkuIconsCommand>();
            builder.RegisterType<PachinkoCreateJackpotMarkersCommand>();
            builder.RegisterType<PachinkoHeatCustomizeBuyDeluxePopupCommand>();
            builder.RegisterType<PachinkoMakePurchasePopupLookLikePrasCommand>();
            builder.RegisterType<PachinkoGetHeatTutorialPopupCommand>();
            builder.RegisterType<PachinkoPrepareMiniJPIconsCommand>();
            builder.RegisterType<PachinkoPathBuilder>();
            builder.RegisterType<PachinkoCheckPointBuilder>();
            builder.RegisterType<PachinkoTooltipTextProvider>();
            builder.RegisterType<PachinkoTooltipTextProviderFacade>();
            // The path player and balls animator are the only types in this block that the
            // container does not dispose.
            builder.RegisterType<PachinkoPathPlayer>().ExternallyOwned();
            builder.RegisterType<PachinkoJackpotBallsAddAnimator>().ExternallyOwned();

            // Api and service share one instance per "Authenticated" scope, like the trigger
            // service, so all consumers in that scope see the same object.
            builder.RegisterType<PachinkoApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<PachinkoService>().InstancePerMatchingLifetimeScope("Authenticated");
            // Presenters and the pin tooltip are created per resolve and left for the caller to
            // dispose; the tooltip is resolvable only through IPachinkoPinTooltip.
            builder.RegisterType<PachinkoGameSocketsPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoBallIndicationPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoHeatBallIndicationPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoGameBucketsPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoGameRewardPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoPinsPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoRewardPinsPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoGameTutorialPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoSideBoardPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoJackpotPinItemPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoSkuPinItemPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoProgressPinPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoSkuPinTooltipPresenter>().ExternallyOwned();
            builder.RegisterType<PachinkoPinTooltip>().As<IPachinkoPinTooltip>().ExternallyOwned();
            // The stream service and the three commands below are transient and container-owned;
            // the binder is a container-wide singleton exposed as IEventBusCommandsBinder.
            builder.RegisterType<PachinkoEventStreamService>();
            builder.RegisterType<PachinkoCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<GetPachinkoPossibleRewardCommand>();
            builder.RegisterType<ShowPachinkoHeatTutorialPopupCommand>();
            builder.RegisterType<PlayPachinkoCommand>();
            // One shared storage per container, so a bucket config set through
            // IPachinkoBucketsConfigStorage is visible to every later resolver of that interface.
            builder.RegisterType<PachinkoBucketsConfigStorage>().As<IPachinkoBucketsConfigStorage>().SingleInstance();

            // No view type is registered above, so running RegisterViews last does not override
            // any earlier registration.
            RegisterViews(builder);
        }

        private void RegisterViews(ContainerBuilder builder)
        {
            // Every view and popup is transient and externally owned: each resolve builds a new
            // object that its owner must dispose.
            builder.RegisterType<PachinkoGamePopup>().ExternallyOwned();
            builder.RegisterType<PachinkoGameBallView>().ExternallyOwned();
            builder.RegisterType<PachinkoGameHeatBallView>().ExternallyOwned();
            builder.RegisterType<PachinkoGamePinView>().ExternallyOwned();
            builder.RegisterType<PachinkoGameResultPopup>().ExternallyOwned();
            builder.RegisterType<PachinkoGameTutorialView>().ExternallyOwned();
            builder.RegisterType<PachinkoHeatTutorialPopup>().ExternallyOwned();
            builder.RegisterType<PachinkoBuyDeluxePopup>().ExternallyOwned();
            builder.RegisterType<PachinkoDeluxeAreYouSurePopup>().ExternallyOwned();
            builder.RegisterType<PachinkoDeluxeGameResultPopup>().ExternallyOwned();
            builder.RegisterType<PachinkoSkuIconView>().ExternallyOwned();
            builder.RegisterType<PachinkoGameHeatPinView>().ExternallyOwned();
            builder.RegisterType<PachinkoGameJackpotPin>().ExternallyOwned();
            builder.RegisterType<PachinkoGameSkuPin>().ExternallyOwned();
            builder.RegisterType<PachinkoJackpotMarker>().ExternallyOwned();
            builder.RegisterType<PachinkoHeatBuyDeluxePopup>().ExternallyOwned();
            builder.RegisterType<PachinkoSkuIconsHolder>().ExternallyOwned();
        }
    }
}
