/*
 * Holds the Autofac registrations for the hunt feature at two levels. ConfigureModule is called by
 * XHuntBootstrapper and adds the services, storages, event-bus commands, controllers and feature
 * starter. ConfigureBuilder is called by XHuntBuilder for each screen build and adds the screen
 * context, presenters, interactors, views, asset storages and popups. It then chains into the
 * error handling, payments, triggers and bottom-panel configurations and RegisterViews. Types
 * marked SingleInstance give one shared object to every resolver of the container they are
 * registered into.
 */
using PaymentPageTemplate.API;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.ParallaxLayout;
using SF.Common.View.ParallaxLayout.Data;
using SF.Common.View.Sprite;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Bootstrap;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Arena.Analytics;
using BRITEVEX.XHunt.Arena.Interactor;
using BRITEVEX.XHunt.Arena.Presenter;
using BRITEVEX.XHunt.Arena.View;
using BRITEVEX.XHunt.Arena.View.Utils;
using BRITEVEX.XHunt.BottomPanel.Bootstrapper;
using BRITEVEX.XHunt.Bootstrap.Command;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Service;
using BRITEVEX.XHunt.Common.Storage;
using BRITEVEX.XHunt.Loading.Interactor;
using BRITEVEX.XHunt.Loading.Presenter;
using BRITEVEX.XHunt.Payments.Bootstrapper;
using BRITEVEX.XHunt.Root.Command;
using BRITEVEX.XHunt.Root.Presenter;
using BRITEVEX.XHunt.Root.Storage;
using BRITEVEX.XHunt.Triggers.Bootstrapper;
using BRITEVEX.XHunt.Widget.Bootstrap;
using EventBus.Extensions.Commands;
using BRITEVEX.CommonViews.Popups;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Autofac;
using BRITEVEX.Viper.Extensions.Timer.Presenter;

namespace BRITEVEX.XHunt.Bootstrap
{
    public static class XHuntConfiguration
    {
        /// <summary>
        /// Receives the builder for one screen. The context and its view context come from the
        /// caller and are registered as ready instances rather than built by the container.
        /// </summary>
        public static void ConfigureBuilder(
            ContainerBuilder builder,
            IXHuntContext context,
            IPaymentPageTemplateService paymentPageTemplateService,
            IScopedUiFactoryConfiguration scopedUiFactory)
        {
            // The scoped UI factory registrations go in first. Under Autofac's rule that the last
            // registration wins, anything registered later for the same service takes precedence.
            scopedUiFactory.ConfigureBuilder(builder);

            // ExternallyOwned stops the container from disposing the context and view context,
            // because the caller created them and keeps them.
            builder.RegisterInstance(context).As<IXHuntContext>().ExternallyOwned();
            builder.RegisterInstance(context.ViewContext).As<IViewContext>().ExternallyOwned();
            builder.RegisterInstance(paymentPageTemplateService).As<IPaymentPageTemplateService>();
            builder.RegisterType<Overlay>().As<IOverlay>();
            builder.RegisterType<XHuntRootPresenter>();
            builder.RegisterType<XHuntLoadTriggersDataCommand>().As<IXHuntLoadTriggersDataCommand>();
            builder.RegisterType<XHuntGetInnerCircleTriggerIdsCommand>().As<IXHuntGetInnerCircleTriggerIdsCommand>();
            builder.RegisterType<XHuntLoadChaseStateCommand>().As<IXHuntLoadChaseStateCommand>();
            builder.RegisterType<XHuntCheckPassCommand>().As<IXHuntCheckPassCommand>();
            // As a single instance answering both the read and the mutable interface, one triggers
            // asset storage is shared. Data written through the mutable side is read back through
            // the other.
            builder.RegisterType<XHuntTriggersAssetStorage>()
                .As<IXHuntTriggersAssetStorage>()
                .As<IXHuntTriggersAssetStorageMutable>()
                .SingleInstance();
            builder.RegisterType<XHuntSkuTextProvider>().As<IXHuntSkuTextProvider>();

            // Presenters are registered only as concrete types, so consumers resolve them by
            // class.
            builder.RegisterType<XHuntArenaPresenter>();
            builder.RegisterType<XHuntArenaMilestonesPresenter>();
            builder.RegisterType<XHuntArenaHeaderPresenter>();
            builder.RegisterType<XHuntArenaBottomPanelPresenter>();
            builder.RegisterType<TimerPresenter>();
            builder.RegisterType<XHuntArenaMilestoneUnlockingPresenter>();
            builder.RegisterType<XHuntFocusMilestoneRewardPresenter>();
            builder.RegisterType<XHuntArenaTutorialPresenter>();

            // Each arena interactor is resolved through its interface and is new per resolve,
            // since no lifetime is set.
            builder.RegisterType<XHuntArenaTutorialInteractor>().As<IXHuntArenaTutorialInteractor>();
            builder.RegisterType<XHuntMilestoneUnlockingInteractor>().As<IXHuntMilestoneUnlockingInteractor>();
            builder.RegisterType<XHuntArenaBottomInteractor>().As<IXHuntArenaBottomInteractor>();
            builder.RegisterType<XHuntArenaMilestonesInteractor>().As<IXHuntArenaMilestonesInteractor>();
            builder.RegisterType<XHuntArenaHeaderInteractor>().As<IXHuntArenaHeaderInteractor>();
            builder.RegisterType<XHuntArenaInteractor>().As<IXHuntArenaInteractor>();

            // The arena view is created by a factory lambda through ViewUtilities.CreateView with
            // a null container node and a null last argument, instead of by type. InScopeOf ties
            // its lifetime to the arena presenter's type.
            builder.Register(c => ViewUtilities.CreateView<XHuntArenaView>(c, (ContainerNode)null, null))
                .As<IXHuntArenaView>()
                .InScopeOf<XHuntArenaView>(typeof(XHuntArenaPresenter));

            builder.RegisterType<XHuntLoadingPresenter>();
            builder.RegisterType<XHuntLoadingInteractor>().As<IXHuntLoadingInteractor>();
            builder.RegisterType<ParallaxLayoutConfigBuilder>().As<IParallaxLayoutConfigBuilder>();
            builder.RegisterType<ParallaxLayoutNodeDefaultFactory>().As<IParallaxLayoutNodeFactory>();
            // One provider class serves both the hunt asset lookups and the parallax layout's
            // asset interface. Without SingleInstance, each resolve of either interface creates a
            // new provider.
            builder.RegisterType<XHuntDynamicAssetProvider>()
                .As<IXHuntDynamicAssetProvider>()
                .As<IParallaxAssetProvider>();
            // One dynamic asset storage answers both the read-only and the mutable interface, so
            // assets stored through one are visible through the other within this builder's
            // container.
            builder.RegisterType<XHuntDynamicAssetStorage>()
                .As<IXHuntAssetsStorage>()
                .As<IXHuntAssetsStorageMutable>()
                .SingleInstance();
            builder.RegisterType<SpriteFrameSheetFactory>().As<ISpriteFrameSheetFactory>();
            builder.RegisterType<GenericErrorPopup>();
            builder.RegisterType<ConnectionLostPopup>();

            // The four sub-configurations run after the core registrations. Any service they
            // register again replaces the earlier one for resolution.
            ErrorHandlingConfiguration.ConfigureBuilder(builder);
            XHuntPaymentConfiguration.ConfigureBuilder(builder);
            XHuntTriggersConfiguration.ConfigureBuilder(builder);
            XHuntBottomPanelConfiguration.ConfigureBuilder(builder);
            
            RegisterViews(builder);
        }

        /// <summary>
        /// Registrations made once through XHuntBootstrapper.Register, separate from the per-screen
        /// builder filled by ConfigureBuilder.
        /// </summary>
        public static void ConfigureModule(ContainerBuilder builder)
        {
            builder.RegisterType<XHuntGetBonusesCommand>().As<IXHuntGetBonusesCommand>();
            builder.RegisterType<XHuntConfigProvider>().As<IXHuntConfigProvider>();
            // The state, chase-brief and tutorial storages each expose a read and a mutable
            // interface backed by one object. The commands that write them and the code that reads
            // them therefore share one copy.
            builder.RegisterType<XHuntStateStorage>()
                .As<IXHuntStateStorage>()
                .As<IXHuntStateStorageMutable>()
                .SingleInstance();
            builder.RegisterType<XHuntChaseStateBriefStorage>()
                .As<IXHuntChaseStateBriefStorage>()
                .As<IXHuntChaseStateBriefStorageMutable>()
                .SingleInstance();
            builder.RegisterType<XHuntTutorialStorage>()
                .As<IXHuntTutorialStorage>()
                .As<IXHuntTutorialStorageMutable>()
                .SingleInstance();
            // InstancePerDependency gives each consumer its own disposable storage, unlike the
            // shared storages around it.
            builder.RegisterType<XHuntDisposableStorage>()
                .As<IXHuntDisposableStorage>()
                .InstancePerDependency();
            // A single event aggregator, so publishers and subscribers resolved from this
            // container reach the same object.
            builder.RegisterType<XHuntArenaEventAggregator>()
                .As<IXHuntArenaEventAggregator>()
                .SingleInstance();
            builder.RegisterType<XHuntChaseStateMutator>().As<IXHuntChaseStateMutator>();
            builder.RegisterType<XHuntLoadChaseStateCommand>().As<IXHuntLoadChaseStateCommand>();
            builder.RegisterType<XHuntLoadChaseStateBriefCommand>().As<IXHuntLoadChaseStateBriefCommand>();
            builder.RegisterType<GetActiveChaseCommand>().As<IGetActiveChaseCommand>();
            builder.RegisterType<PreloadActiveChaseArenaAssetsCommand>().As<IPreloadActiveChaseArenaAssetsCommand>();
            builder.RegisterType<XHuntClientInfoProvider>().As<IXHuntClientInfoProvider>();
            builder.RegisterType<XHuntChaseStateBuilder>().As<IXHuntChaseStateBuilder>();
            builder.RegisterType<XHuntChaseConfigBuilder>().As<IXHuntChaseConfigBuilder>();
            builder.RegisterType<XHuntBuilder>().As<IXHuntBuilder>();
            builder.RegisterType<XHuntFeatureStorage>().As<IXHuntFeatureStorage>().SingleInstance();
            // The binder is one object reachable both as itself and as IEventBusCommandsBinder.
            builder.RegisterType<XHuntCommandsBinder>().AsSelf().As<IEventBusCommandsBinder>().SingleInstance();
            // The four event-bus commands below are registered both as themselves and as
            // IEventBusCommand, and each resolve creates a new one.
            builder.RegisterType<GetXHuntExpiredBonusesEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<GetXHuntInfoEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<OpenXHuntEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<CheckHidePaymentCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<GetXHuntExpiredBonusesCommand>().As<IGetXHuntExpiredBonusesCommand>();
            builder.RegisterType<GetXHuntInfoCommand>().As<IGetXHuntInfoCommand>();
            builder.RegisterType<OpenXHuntCommand>().As<IOpenXHuntCommand>();
            builder.RegisterType<XHuntMilestoneItemViewFactory>().As<IXHuntMilestoneItemViewFactory>();
            // InstancePerMatchingLifetimeScope makes one starter per scope tagged "Authenticated".
            // In Autofac, resolving it where no such scope exists throws.
            builder.RegisterType<XHuntFeatureStarter>()
                .As<IFeatureModuleStartable>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            // These three controllers are ExternallyOwned, so the container never disposes them.
            // XHuntMonitoringController builds the widget and preloading controllers through the
            // controller factory.
            builder.RegisterType<XHuntMonitoringController>().ExternallyOwned();
            builder.RegisterType<XHuntWidgetController>().ExternallyOwned();
            builder.RegisterType<XHuntPreloadingController>().ExternallyOwned();
            builder.RegisterType<XHuntService>().As<IXHuntService>();
            builder.RegisterType<XHuntCustomSkuAssetProvider>().As<IXHuntCustomSkuAssetProvider>();
            builder.RegisterType<XHuntCustomSkuIconProvider>().As<IXHuntCustomSkuIconProvider>();
            
            RegisterAnalytics(builder);
        }
        
        /// <summary>
        /// Views are registered as concrete types. The milestone binding factory is the only one
        /// placed behind an interface.
        /// </summary>
        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<XHuntArenaView>();
            builder.RegisterType<XHuntArenaHeaderView>();
            builder.RegisterType<XHuntArenaBottomPanelView>();
            builder.RegisterType<XHuntArenaMilestonesView>();
            builder.RegisterType<XHuntMilestoneItemView>();
            builder.RegisterType<XHuntMilestoneItemContainer>();
            builder.RegisterType<XHuntMilestoneStepItemView>();
            builder.RegisterType<XHuntMilestonesBindingFactory>().As<IMilestonesBindingFactory>();
        }
        
        /// <summary>
        /// Called from ConfigureModule, so arena analytics is registered at module level rather
        /// than per screen.
        /// </summary>
        private static void RegisterAnalytics(ContainerBuilder builder)
        {
            builder.RegisterType<XHuntArenaAnalytics>().As<IXHuntArenaAnalytics>();
        }
    }
}
