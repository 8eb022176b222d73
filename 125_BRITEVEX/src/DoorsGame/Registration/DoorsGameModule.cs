/*
 * Registers the doors game with Autofac: the module starter, the start command, controllers,
 * presenters, wall-trade providers and views. The starter is a single instance for the container.
 * Controllers, presenters and views are ExternallyOwned, so the container does not dispose them
 * and their creator must. DoorsGameSettings is shared per lifetime scope tagged "Authenticated",
 * so everything resolved within one such scope gets the same settings instance, including
 * DoorsGamePopupStatusPresenter.
 */
using Autofac;
using Monosyne.Ext;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.DoorsGame.Command;
using BRITEVEX.DoorsGame.Controller;
using BRITEVEX.DoorsGame.Presenter;
using BRITEVEX.DoorsGame.View;
using BRITEVEX.DoorsGame.View.Popups;
using BRITEVEX.DoorsGame.Widget;
using BRITEVEX.DoorsGame.WallTrade;
using BRITEVEX.DoorsGame.WallTrade.Command;
using BRITEVEX.DoorsGame.WallTrade.Provider;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Wall.API.WallTrade;

namespace BRITEVEX.DoorsGame.Registration
{
    public class DoorsGameModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // SingleInstance keeps one starter for the whole container. It is exposed only as
            // IFeatureModuleStartable, so it cannot be resolved by its concrete type.
            builder.RegisterType<DoorsGameModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();

            // Uses Autofac defaults: a new instance per resolve, which the resolving lifetime
            // scope disposes if the type implements IDisposable.
            builder.RegisterType<DoorsGameStartCommand>();

            // ExternallyOwned tells Autofac not to track these instances for disposal. Each
            // resolve still yields a new instance, and disposing it is left to whoever resolved
            // it.
            builder.RegisterType<DoorsGameRootController>().ExternallyOwned();
            builder.RegisterType<DoorsGameMainFlowController>().ExternallyOwned();
            builder.RegisterType<DoorsGamePopupsController>().ExternallyOwned();
            builder.RegisterType<DoorsGameWidgetController>().ExternallyOwned();
            builder.RegisterType<DoorsGameWidgetActivationController>().ExternallyOwned();
            builder.RegisterType<DoorsGameCabinsProcessor>().ExternallyOwned();
            // Autofac fails to resolve DoorsGameSettings outside a lifetime scope tagged
            // "Authenticated". Inside such a scope, every consumer shares one instance until that
            // scope ends.
            builder.RegisterType<DoorsGameSettings>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<DoorsGamePopupStatusPresenter>().ExternallyOwned();
            builder.RegisterType<DoorsGameCabinLayoutPresenter>().ExternallyOwned();
            builder.RegisterType<DoorsGameHeaderDataPresenter>().ExternallyOwned();
            builder.RegisterType<DoorsGameTrainLayoutPresenter>().ExternallyOwned();
            builder.RegisterType<DoorsGameExtraTicketsActivationPresenter>().ExternallyOwned();
            builder.RegisterType<DoorsGameCoinsWinPresenter>().ExternallyOwned();
            builder.RegisterType<DoorsGameGemsWinPresenter>().ExternallyOwned();
            builder.RegisterType<DoorsGameProgressPresenter>().ExternallyOwned();

            // Each wall-trade type is registered only under its interface, with the default
            // per-dependency lifetime, so consumers must resolve it through that interface.
            builder.RegisterType<WallTradeSupportDoorsGameProvider>().As<IWallTradeSupportFeatureProvider>();
            builder.RegisterType<DoorsGameWallTradeItemInfoProvider>().As<IWallTradeItemInfoProvider>();
            builder.RegisterType<DoorsGameWallTradeIconComponentFactory>().As<IWallTradeIconComponentFactory>();
            builder.RegisterType<DoorsGameWallTradeStatusInfoProvider>().As<IWallTradeStatusInfoProvider>();
            builder.RegisterType<OpenDoorsGameWallAskScreenCommand>().As<IOpenWallFeatureAskScreenCommand>();

            // Views are registered in a separate helper; every type appears once, so no
            // registration here overrides another.
            RegisterViews(builder);
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<DoorsGamePopupView>().ExternallyOwned();
            builder.RegisterType<TrainCabinView>().ExternallyOwned();
            builder.RegisterType<DoorsGameExtraTicketsActivationView>().ExternallyOwned();
            builder.RegisterType<DoorsGameLoseView>().ExternallyOwned();
            builder.RegisterType<DoorsGameCardsWinView>().ExternallyOwned();
            builder.RegisterType<DoorsGameCoinsWinView>().ExternallyOwned();
            builder.RegisterType<DoorsGameGemsWinView>().ExternallyOwned();
            builder.RegisterType<DoorsGameMilestoneUpgradeWinView>().ExternallyOwned();
            builder.RegisterType<DoorsGameTutorialView>().ExternallyOwned();
            builder.RegisterType<DoorsGameGoNextCabinView>().ExternallyOwned();
            builder.RegisterType<DoorsGameMilestoneWinView>().ExternallyOwned();
            builder.RegisterType<DoorsGamePopupWithFloatingText>().ExternallyOwned();
            builder.RegisterType<DoorsGameGrandWinView>().ExternallyOwned();
            builder.RegisterType<CabinDoorView>().ExternallyOwned();
            builder.RegisterType<CabinDoorFrameView>().ExternallyOwned();
            builder.RegisterType<DoorsGameWelcomeView>().ExternallyOwned();
            builder.RegisterType<DoorsGameInactiveView>().ExternallyOwned();
            builder.RegisterType<DoorsGameWidgetView>().ExternallyOwned();
        }
    }
}
