/*
 * Registers the CasinoGuard feature's services, controllers, presenters, commands, factories and
 * views with Autofac, under a lifetime scope tag passed in by the caller. Stateful services use
 * InstancePerMatchingLifetimeScope(scope), which gives one shared instance per scope tagged with
 * that name. Because of this, resolving them outside such a scope fails, and ending the scope
 * disposes them. Every other registration is per dependency, so each resolve creates a new object.
 * Controllers and views are ExternallyOwned, which means the container never disposes them and
 * whoever resolves them must.
 */
using Autofac;
using SF.Common.Time;
using BRITEVEX.CasinoGuard.Analytics;
using BRITEVEX.CasinoGuard.Command;
using BRITEVEX.CasinoGuard.Command.TriggeredFlow;
using BRITEVEX.CasinoGuard.Controller;
using BRITEVEX.CasinoGuard.DeluxeOffer.Commands;
using BRITEVEX.CasinoGuard.DeluxeOffer.Controller;
using BRITEVEX.CasinoGuard.DeluxeOffer.Presenter;
using BRITEVEX.CasinoGuard.DeluxeOffer.View;
using BRITEVEX.CasinoGuard.Model.Builder;
using BRITEVEX.CasinoGuard.PopupAllowance.Controller;
using BRITEVEX.CasinoGuard.PopupAllowance.Service;
using BRITEVEX.CasinoGuard.PopupAllowance.Service.Interface;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Service.Messaging;
using BRITEVEX.CasinoGuard.Timer.Service;
using BRITEVEX.CasinoGuard.Timer.View;
using BRITEVEX.CasinoGuard.Tooltips.TextProvider;
using BRITEVEX.CasinoGuard.Tooltips.View;
using BRITEVEX.CasinoGuard.Tutorial;
using BRITEVEX.CasinoGuard.Utils.AutoClosePresenter;
using BRITEVEX.CasinoGuard.Utils.BubbleSpeechPresenter;
using BRITEVEX.CasinoGuard.Utils.CountdownPresenter;
using BRITEVEX.CasinoGuard.Utils.CoinsRecountPresenter;
using BRITEVEX.CasinoGuard.Utils.InfoPagePresenter;
using BRITEVEX.CasinoGuard.Booster.Command;
using BRITEVEX.CasinoGuard.Booster.Presenter;
using BRITEVEX.CasinoGuard.ChallengePopup.DynamicAsset.Provider;
using BRITEVEX.CasinoGuard.ChallengePopup.Controller;
using BRITEVEX.CasinoGuard.ChallengePopup.Presenter;
using BRITEVEX.CasinoGuard.ChallengePopup.View;
using BRITEVEX.CasinoGuard.Raid.Controller;
using BRITEVEX.CasinoGuard.Raid.Presenter;
using BRITEVEX.CasinoGuard.Raid.View;
using BRITEVEX.CasinoGuard.Widget.Command;
using BRITEVEX.CasinoGuard.Widget.Controller;
using BRITEVEX.CasinoGuard.Widget.Presenter;
using BRITEVEX.CasinoGuard.Widget.View;
using BRITEVEX.CasinoGuard.SKUsIcons.Factory;
using BRITEVEX.CasinoGuard.SKUsIcons.View;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.CasinoGuard.Registration
{
	public class CasinoGuardFeatureBootstrapper : IRestartableModuleBootstrapper
	{
		/// <summary>
		/// The scope string must equal the tag of the lifetime scope the feature is started in;
		/// otherwise every scoped service below fails to resolve.
		/// </summary>
		public void Register(string scope, ContainerBuilder builder)
		{
			// Analytics is registered as its concrete type only, so consumers must ask for
			// CasinoGuardAnalytics itself.
			builder
				.RegisterType<CasinoGuardAnalytics>()
				.InstancePerMatchingLifetimeScope(scope);

			builder
				.RegisterType<CasinoGuardService>()
				.As<ICasinoGuardService>()
				.InstancePerMatchingLifetimeScope(scope);

			builder
				.RegisterType<CasinoGuardApi>()
				.As<ICasinoGuardApi>()
				.InstancePerMatchingLifetimeScope(scope);

			builder
                .RegisterType<CasinoGuardTimeService>()
                .As<ICasinoGuardTimeService>()
                .InstancePerMatchingLifetimeScope(scope);
			
			// One registration covers three services, so CasinoGuardWidgetService,
			// ICasinoGuardWidgetService and ICasinoGuardBetService all resolve to the same
			// instance within the scope. AsSelf is needed because calling As<> removes the default
			// registration under the concrete type.
			builder
				.RegisterType<CasinoGuardWidgetService>()
				.AsSelf()
				.As<ICasinoGuardWidgetService>()
				.As<ICasinoGuardBetService>()
				.InstancePerMatchingLifetimeScope(scope);

			// DateTimeService has no lifetime setting, so each consumer gets its own instance, and
			// it does not depend on the feature scope.
			builder
				.RegisterType<DateTimeService>()
				.As<IDateTimeService>();

			// The view factory is per dependency, so each consumer gets a new factory.
			builder
                .RegisterType<CasinoGuardViewFactory>()
                .As<ICasinoGuardViewFactory>();

            // The settings are shared within the scope and can be resolved either as the interface
            // or as the concrete class, giving the same object both ways.
            builder
				.RegisterType<CasinoGuardSettings>()
				.As<ICasinoGuardSettings>()
				.AsSelf()
				.InstancePerMatchingLifetimeScope(scope);

			// Setter and monitor are the same instance within the scope, so an allowance changed
			// through ICasinoGuardPopupAllowanceSetter is what ICasinoGuardPopupAllowanceMonitor
			// reports.
			builder
				.RegisterType<CasinoGuardPopupAllowanceService>()
				.As<ICasinoGuardPopupAllowanceSetter>()
				.As<ICasinoGuardPopupAllowanceMonitor>()
				.InstancePerMatchingLifetimeScope(scope);

			// CasinoGuardMessagingService implements IDisposable, and Autofac owns scoped
			// instances, so disposing the tagged scope calls its Dispose and tears down its
			// message subscriptions.
			builder
                .RegisterType<CasinoGuardMessagingService>()
                .As<ICasinoGuardMessageService>()
                .InstancePerMatchingLifetimeScope(scope);

			builder
                .RegisterType<CasinoGuardTutorialNotificationService>()
                .As<ICasinoGuardTutorialNotificationService>()
                .InstancePerMatchingLifetimeScope(scope);


			// Controllers
			builder.RegisterType<CasinoGuardRootController>().ExternallyOwned();
			// Every controller is ExternallyOwned and per dependency. Each resolve creates a new
			// controller that Autofac will not dispose, so the code that resolves one is
			// responsible for its cleanup.
			builder.RegisterType<CasinoGuardChallengeTriggerController>().ExternallyOwned();
			builder.RegisterType<CasinoGuardWidgetMonitorController>().ExternallyOwned();
			builder.RegisterType<CasinoGuardPopupAllowanceController>().ExternallyOwned();
			builder.RegisterType<CasinoGuardWidgetController>().ExternallyOwned();
            builder.RegisterType<CasinoGuardChallengeInfoPopupController>().ExternallyOwned();
			builder.RegisterType<CasinoGuardChallengePopupController>().ExternallyOwned();
			builder.RegisterType<CasinoGuardRaidAlertController>().ExternallyOwned();
			builder.RegisterType<CasinoGuardFullRaidController>().ExternallyOwned();
			builder.RegisterType<CasinoGuardFailedRaidController>().ExternallyOwned();
			builder.RegisterType<CasinoGuardRaidUpdatesController>().ExternallyOwned();
			builder.RegisterType<CasinoGuardRunningChallengeController>().ExternallyOwned();
			builder.RegisterType<CasinoGuardInSlotController>().ExternallyOwned();
            builder.RegisterType<CasinoGuardInfoPagePopupController>().ExternallyOwned();

            builder.RegisterType<CasinoGuardDeluxeOfferController>().ExternallyOwned();

            // Presenters
            builder.RegisterType<CasinoGuardWidgetPresenter>();
			// Presenters are per dependency and not ExternallyOwned, so any that implement
			// IDisposable are tracked and disposed when the lifetime scope they were resolved from
			// ends.
			builder.RegisterType<CasinoGuardInfoPopupPresenter>();
			builder.RegisterType<CasinoGuardIntroPopupPresenter>();
			builder.RegisterType<CasinoGuardCompletePopupPresenter>();
			builder.RegisterType<CasinoGuardLosingPopupPresenter>();
			builder.RegisterType<CasinoGuardWidgetProgressPresenter>();
			builder.RegisterType<CasinoGuardRaidAlertTimerPresenter>();
			builder.RegisterType<CasinoGuardFullRaidPresenter>();
            builder.RegisterType<CasinoGuardAutoClosePresenter>();
            builder.RegisterType<CasinoGuardTimerPresenter>();
			builder.RegisterType<CasinoGuardRaidUpdatesPresenter>();
			builder.RegisterType<CasinoGuardCoinsRecountPresenter>();
			builder.RegisterType<CasinoGuardInfoPagePresenter>();
			builder.RegisterType<CasinoGuardWidgetNotificationPresenter>();
			builder.RegisterType<CasinoGuardDeluxeOfferPresenter>();
			builder.RegisterType<CasinoGuardBubbleSpeechPresenter>();
			builder.RegisterType<CasinoGuardBoosterDisplayPresenter>();
			builder.RegisterType<CasinoGuardBuyBoosterPresenter>();
			builder.RegisterType<CasinoGuardRaidAlertPresenter>();
			builder.RegisterType<CasinoGuardTogglePresenter>();

			// Commands
			builder.RegisterType<CasinoGuardCreateWidgetCommand>();
			// Commands follow the same per-dependency lifetime as the presenters: a fresh instance
			// on each resolve.
			builder.RegisterType<CasinoGuardCollectRewardsCommand>();
			builder.RegisterType<CasinoGuardChallengeCompletedCommand>();
			builder.RegisterType<CasinoGuardShowRaidAlertCommand>();
			builder.RegisterType<CasinoGuardRaidCommand>();
			builder.RegisterType<CasinoGuardGetSkuIconsListCommand>();
			builder.RegisterType<CasinoGuardGetPaymentInfoCommand>();
			builder.RegisterType<CasinoGuardProcessPaymentCommand>();
			builder.RegisterType<CasinoGuardBuyBoosterCommand>();
			builder.RegisterType<CasinoGuardInitializeSettingsCommand>();

			// Factories
			builder.RegisterType<CasinoGuardStashSkuIconsFactory>();
			// Both SKU icon factories are registered as concrete types, while the model builder
			// and asset model provider below are reachable only through their interfaces.
			builder.RegisterType<CasinoGuardStolenSkuIconsFactory>();
			// Because As<> replaces the self registration, asking for CasinoGuardModelBuilder or
			// CasinoGuardAssetModelProvider by class name will not resolve.
			builder.RegisterType<CasinoGuardModelBuilder>().As<ICasinoGuardModelBuilder>();
			builder.RegisterType<CasinoGuardAssetModelProvider>().As<ICasinoGuardAssetModelProvider>();
			
			// Text providers
			builder.RegisterType<CasinoGuardRewardsTextProvider>().As<ICasinoGuardRewardsTextProvider>();

			//Views
			builder.RegisterType<CasinoGuardWidgetView>().ExternallyOwned();
			// Views, like controllers, are ExternallyOwned, so the container never disposes them.
			builder.RegisterType<CasinoGuardChallengeInfoPopup>().ExternallyOwned();
			builder.RegisterType<CasinoGuardChallengePopup>().ExternallyOwned();
			builder.RegisterType<CasinoGuardRaidAlertPopup>().ExternallyOwned();
			builder.RegisterType<CasinoGuardFailedRaidPopup>().ExternallyOwned();
			builder.RegisterType<CasinoGuardFullRaidPopup>().ExternallyOwned();
			builder.RegisterType<CasinoGuardMoleHolder>().ExternallyOwned();
			builder.RegisterType<CasinoGuardSkuIcon>().ExternallyOwned();
			builder.RegisterType<CasinoGuardPlusIcon>().ExternallyOwned();
			builder.RegisterType<CasinoGuardStolenCardIcon>().ExternallyOwned();
			builder.RegisterType<CasinoGuardStolenPlusIcon>().ExternallyOwned();
			builder.RegisterType<CasinoGuardStolenSkuIcon>().ExternallyOwned();
			builder.RegisterType<CasinoGuardStolenCoinsSkuIcon>().ExternallyOwned();
			builder.RegisterType<CasinoGuardRaidsUpdatePopup>().ExternallyOwned();
			builder.RegisterType<CasinoGuardInfoPagePopup>().ExternallyOwned();
			builder.RegisterType<CasinoGuardDeluxeOfferPopup>().ExternallyOwned();
			// The tooltip is resolvable only as ICasinoGuardTooltip, not as its concrete class.
			builder.RegisterType<CasinoGuardTooltip>().As<ICasinoGuardTooltip>().ExternallyOwned();
		}
	}
}
