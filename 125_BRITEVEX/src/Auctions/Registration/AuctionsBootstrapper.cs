/*
 * Declares the Autofac registrations for the auctions feature inside a lifetime scope tagged with
 * the given name. Services, settings, caches, loaders and time helpers that must be shared are
 * registered per matching lifetime scope. Every resolve inside the tagged scope, or a scope nested
 * in it, then gets the same instance, and resolving them outside such a scope fails. Controllers,
 * commands, views and presenters are externally owned, so the container never disposes them and
 * whoever resolves them must. Types with no lifetime call get a new instance on each resolve.
 */
using Autofac;
using BRITEVEX.Auctions.Api;
using BRITEVEX.Auctions.Api.Builder;
using BRITEVEX.Auctions.Api.Validator;
using BRITEVEX.Auctions.Cache;
using BRITEVEX.Auctions.Command;
using BRITEVEX.Auctions.Controller;
using BRITEVEX.Auctions.Controller.Flow;
using BRITEVEX.Auctions.Controller.Popup;
using BRITEVEX.Auctions.EventStream;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.Settings;
using BRITEVEX.Auctions.View.AssetConfigs;
using BRITEVEX.Auctions.View.Loader;
using BRITEVEX.Auctions.View.Player;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Popup.Info;
using BRITEVEX.Auctions.View.Popup.Intro;
using BRITEVEX.Auctions.View.Presenter;
using BRITEVEX.Auctions.View.Sync;
using BRITEVEX.Auctions.View.Widget;
using BRITEVEX.Orchestrator.Registration;
using SF.Common.Time;
using SF.Common.Utils;
using SF.Common.UI.TextAnimator;

namespace BRITEVEX.Auctions.Registration
{
	public class AuctionsBootstrapper : IRestartableModuleBootstrapper
	{
		/// <summary>
		/// The scope argument is the tag the scoped registrations match on. The lifetime scope the
		/// feature runs in must be begun with this same tag, or those types cannot be resolved.
		/// </summary>
		public void Register(string scope, ContainerBuilder builder)
		{
            //service
            builder.RegisterType<AuctionsService>()
                .As<IAuctionsService>()
                .InstancePerMatchingLifetimeScope(scope);

            // One API client per tagged scope, so AuctionsService and any other consumer in the
            // same scope talk through the same instance.
            builder.RegisterType<AuctionsApi>()
                .As<IAuctionsApi>()
                .InstancePerMatchingLifetimeScope(scope);

            // The models builder and server data validator have no lifetime call, so each consumer
            // receives its own new instance. This works only while they keep no state that has to
            // be shared.
            builder.RegisterType<AuctionsModelsBuilder>().As<IAuctionsModelsBuilder>();
            builder.RegisterType<AuctionsServerDataValidator>().As<IAuctionsServerDataValidator>();

            // Settings are shared per scope, so every reader in the feature sees the same settings
            // object.
            builder.RegisterType<AuctionsSettings>()
                .As<IAuctionsSettings>()
                .InstancePerMatchingLifetimeScope(scope);

            // A single listener per scope, so error and intro-flow events from all of the
            // feature's consumers go through one instance and its analytics dependency.
            builder.RegisterType<AuctionsEventsListener>().As<IAuctionsEventsListener>().InstancePerMatchingLifetimeScope(scope);

            //asset loaders
            builder.RegisterType<AuctionsAssetsLoader>().As<IAuctionsAssetsLoader>().InstancePerMatchingLifetimeScope(scope);

            // The loader configuration gets the same scope lifetime as the loader, so both live
            // and die together with the feature scope.
            builder.RegisterType<AuctionsAssetsLoaderConfiguration>()
                .As<IAuctionsAssetsLoaderConfiguration>()
                .InstancePerMatchingLifetimeScope(scope);
            
            //cache
            builder.RegisterType<AuctionsCollectedItemCache>().As<IAuctionsCollectedItemCache>().InstancePerMatchingLifetimeScope(scope);
            
            //assets
            builder.RegisterType<AuctionsAssetsFormatter>().As<IAuctionsAssetsFormatter>();
            // The formatter and animation player are created fresh on each resolve, so state set
            // on one consumer's copy is not seen by another.
            builder.RegisterType<AuctionsAnimationPlayer>().As<IAuctionsAnimationPlayer>();

            //time
            builder.RegisterType<ExpirationMonitor>().As<IExpirationMonitor>().InstancePerMatchingLifetimeScope(scope);
            // ExpirationMonitor, DateTimeService, RandomProvider and DelayWrapper each resolve to
            // one instance per tagged scope. Everything in the feature that checks expiry, reads
            // time, draws random values or delays therefore works with the same objects.
            builder.RegisterType<DateTimeService>().As<IDateTimeService>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<RandomProvider>().As<IRandomProvider>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<DelayWrapper>().As<IDelayWrapper>().InstancePerMatchingLifetimeScope(scope);

            //ui tools
            builder.RegisterType<TextAnimator>().As<ITextAnimator>();
            
            //sync providers
            builder.RegisterType<AuctionsSyncContextProvider>().As<IAuctionsSyncContextProvider>().InstancePerDependency();
            // Nine types are registered against IAuctionsSyncContext. Resolving
            // IEnumerable<IAuctionsSyncContext> yields all nine in registration order, while
            // resolving a single IAuctionsSyncContext yields the last one registered,
            // AuctionsInAppsSyncContext.
            builder.RegisterType<AuctionsMachineInitSyncContext>().As<IAuctionsSyncContext>();
            builder.RegisterType<AuctionsSpinsSyncContext>().As<IAuctionsSyncContext>();
            builder.RegisterType<AuctionsBetSelectionSyncContext>().As<IAuctionsSyncContext>();
            builder.RegisterType<AuctionsIntroFlowSyncContext>().As<IAuctionsSyncContext>();
            builder.RegisterType<AuctionsCollectFlowSyncContext>().As<IAuctionsSyncContext>();
            builder.RegisterType<AuctionsRecoveryFlowSyncContext>().As<IAuctionsSyncContext>();
            builder.RegisterType<AuctionsWidgetAnimationSyncContext>().As<IAuctionsSyncContext>();
            builder.RegisterType<AuctionsOrientationChangeSyncContext>().As<IAuctionsSyncContext>();
            // Only the in-apps context is shared per scope. The other eight are built anew on each
            // resolve, so only state held in this one persists across consumers within the scope.
            builder.RegisterType<AuctionsInAppsSyncContext>().As<IAuctionsSyncContext>().InstancePerMatchingLifetimeScope(scope);
            
            //controller
            builder.RegisterType<AuctionsRootController>().ExternallyOwned();
            // ExternallyOwned stops Autofac from disposing these controllers when the scope ends,
            // so the code that resolves them is responsible for their cleanup. With no lifetime
            // call, each resolve also builds a fresh instance.
            builder.RegisterType<AuctionsAssetsController>().ExternallyOwned();
            builder.RegisterType<AuctionsExpirationController>().ExternallyOwned();
            builder.RegisterType<AuctionsDeepLinkController>().ExternallyOwned();
            
            //flow
            builder.RegisterType<AuctionsMachineMainController>().ExternallyOwned();
            // Flow controllers follow the same rule: a new instance per resolve, never disposed by
            // the container.
            builder.RegisterType<AuctionsLobbyMainController>().ExternallyOwned();
            builder.RegisterType<AuctionsIntroductionFlowController>().ExternallyOwned();
            builder.RegisterType<AuctionsMainScreenRecoveryFlowController>().ExternallyOwned();
            builder.RegisterType<AuctionsItemPopupsRecoveryController>().ExternallyOwned();
            builder.RegisterType<AuctionsCollectFlowController>().ExternallyOwned();

            //popup controller
            builder.RegisterType<AuctionsIntroductionPopupController>().ExternallyOwned();
            // Popup controllers are externally owned as well, so closing a popup must include
            // disposing its controller where that applies.
            builder.RegisterType<AuctionsWelcomeScreenController>().ExternallyOwned();
            builder.RegisterType<AuctionsChallengeController>().ExternallyOwned();
            builder.RegisterType<AuctionsItemReceivedController>().ExternallyOwned();

            //widget controller
            builder.RegisterType<AuctionsWidgetFlowController>().ExternallyOwned();
		    builder.RegisterType<AuctionsWidgetOperationController>().ExternallyOwned();


            // The remaining screen and popup controllers are likewise created per resolve and left
            // for their owner to dispose.
            builder.RegisterType<AuctionsPreviewMainScreenController>().ExternallyOwned();
		    builder.RegisterType<AuctionsMainScreenController>().ExternallyOwned();
		    builder.RegisterType<AuctionsInventoryController>().ExternallyOwned();
		    builder.RegisterType<AuctionsInfoPopupController>().ExternallyOwned();
		    builder.RegisterType<AuctionsCashOrSmashOfferController>().ExternallyOwned();
		    builder.RegisterType<AuctionsWinningScreenController>().ExternallyOwned();
		    builder.RegisterType<AuctionsTraderStatusPopupController>().ExternallyOwned();
		    builder.RegisterType<AuctionsGenericPopupController>().ExternallyOwned();
		    builder.RegisterType<AuctionsLobbyIconFlowController>().ExternallyOwned();
		    builder.RegisterType<AuctionsArenaUserActionsController>().ExternallyOwned();

            //Command
            builder.RegisterType<AuctionsInitializationCommand>().ExternallyOwned();
            // Commands are externally owned and created per resolve, so running one command twice
            // requires resolving it twice or reusing the same instance deliberately.
            builder.RegisterType<AuctionsMainScreenCustomizationCommand>().ExternallyOwned();
            builder.RegisterType<AuctionsWidgetCustomizationCommand>().ExternallyOwned();
            builder.RegisterType<AuctionsCollectRewardsCommand>().ExternallyOwned();
            builder.RegisterType<AuctionsShowNextChallengeCommand>().ExternallyOwned();
            builder.RegisterType<AuctionsGetPaymentPageForPromoOfferCommand>().ExternallyOwned();

            //popup views
            builder.RegisterType<AuctionsIntroductionPopup>().ExternallyOwned();
            // Views are externally owned, so their disposal is tied to whoever created them rather
            // than to the end of the scope.
            builder.RegisterType<AuctionsWelcomeScreenPopup>().ExternallyOwned();
            builder.RegisterType<AuctionsChallengePopup>().ExternallyOwned();
            builder.RegisterType<AuctionsItemReceivedPopup>().ExternallyOwned();
            builder.RegisterType<AuctionsMainScreen>().ExternallyOwned();
            builder.RegisterType<AuctionsBidderView>().ExternallyOwned();
            builder.RegisterType<AuctionsCurtainsScreen>().ExternallyOwned();

            //widget views
		    builder.RegisterType<AuctionsWidgetView>().ExternallyOwned();
		    builder.RegisterType<AuctionsInventoryPopup>().ExternallyOwned();
		    builder.RegisterType<AuctionsInventoryItemView>().ExternallyOwned();
		    builder.RegisterType<AuctionsInfoPopup>().ExternallyOwned();
		    builder.RegisterType<AuctionsInfoPageDot>().ExternallyOwned();
		    builder.RegisterType<AuctionsInfoPageArrow>().ExternallyOwned();
		    builder.RegisterType<AuctionsCashOrSmashOfferPopup>().ExternallyOwned();
		    builder.RegisterType<AuctionsWinningScreen>().ExternallyOwned();
		    builder.RegisterType<AuctionsTraderStatusPopup>().ExternallyOwned();
		    builder.RegisterType<AuctionsGenericPopup>().ExternallyOwned();

            //popup presenters
            builder.RegisterType<AuctionsItemPresenter>().ExternallyOwned();
            // Presenters are registered the same way as views. Each resolve yields a new presenter
            // that the resolving code must release.
            builder.RegisterType<AuctionsItemReceivedPresenter>().ExternallyOwned();
            builder.RegisterType<AuctionsChallengePresenter>().ExternallyOwned();
            builder.RegisterType<AuctionsIntroductionPopupPresenter>().ExternallyOwned();
            builder.RegisterType<AuctionsWelcomePresenter>().ExternallyOwned();
            builder.RegisterType<AuctionsWidgetPresenter>().ExternallyOwned();
            builder.RegisterType<AuctionsMainScreenPresenter>().ExternallyOwned();
            builder.RegisterType<AuctionsCurtainsScreenPresenter>().ExternallyOwned();

            // These presenters pair with the inventory, info, offer, winning, trader-status and
            // generic popups registered above, under the same per-resolve, externally owned
            // lifetime.
            builder.RegisterType<AuctionsInventoryPresenter>().ExternallyOwned();
		    builder.RegisterType<AuctionsInventoryItemPresenter>().ExternallyOwned();
		    builder.RegisterType<AuctionsInfoPopupPresenter>().ExternallyOwned();
		    builder.RegisterType<AuctionsCashOrSmashOfferPresenter>().ExternallyOwned();
		    builder.RegisterType<AuctionsWinningScreenPresenter>().ExternallyOwned();
		    builder.RegisterType<AuctionsTraderStatusPopupPresenter>().ExternallyOwned();
		    builder.RegisterType<AuctionsGenericPopupPresenter>().ExternallyOwned();
        }
	}
}
