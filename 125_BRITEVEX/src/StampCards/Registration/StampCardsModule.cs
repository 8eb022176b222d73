/*
 * Registers the stamp-card feature's types in an Autofac ContainerBuilder. Register first runs the
 * helpers for services, controllers, commands, views and presenters. It then adds the starter,
 * API, settings, model builders and UI helpers, and finally the feature-info configuration. Types
 * set to InstancePerMatchingLifetimeScope("Authenticated") are shared within a scope tagged
 * "Authenticated" and cannot be resolved outside one. SingleInstance gives one instance for the
 * whole container. ExternallyOwned types are never disposed by the container. Types with no
 * lifetime call get a new instance each time they are resolved.
 */
using Autofac;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.API;
using BRITEVEX.StampCards.Command;
using BRITEVEX.StampCards.Controller;
using BRITEVEX.StampCards.Controller.ExtraBenefitsBox;
using BRITEVEX.StampCards.Controller.PaymentPageFacelift;
using BRITEVEX.StampCards.FeatureInfo.Bootstrapper;
using BRITEVEX.StampCards.FeatureInfo.Command;
using BRITEVEX.StampCards.Model.Builder;
using BRITEVEX.StampCards.Services;
using BRITEVEX.StampCards.Storage;
using BRITEVEX.StampCards.View;
using BRITEVEX.StampCards.View.Error;
using BRITEVEX.StampCards.View.PaymentPageFacelift;
using BRITEVEX.StampCards.View.Presenter;
using BRITEVEX.StampCards.View.Provider;
using BRITEVEX.StampCards.View.Reward;
using BRITEVEX.StampCards.View.Reward.Presenter;
using BRITEVEX.StampCards.Settings.PaymentPageFacelift;

namespace BRITEVEX.StampCards.Registration
{
    public class StampCardsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            RegisterServices(builder);
            RegisterControllers(builder);
            RegisterCommands(builder);
            RegisterViews(builder);
            RegisterPresenters(builder);

            // One starter for the whole container, exposed only as IFeatureModuleStartable, which
            // the modules orchestrator can collect.
            builder.RegisterType<StampCardsModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();
            // Each authenticated scope shares one API client, the same one StampCardsService
            // receives.
            builder.RegisterType<StampCardsApi>()
                .As<IStampCardsApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            // Registered only as its concrete type, so consumers must ask for
            // PaymentPageFaceliftStampCardsSettings itself.
            builder.RegisterType<PaymentPageFaceliftStampCardsSettings>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            // Registered as itself, with a new factory for each resolve.
            builder.RegisterType<StampRewardFactory>();
            // Both model builders give a new instance per dependency. StampCardsService takes both
            // through its constructor.
            builder.RegisterType<StampMiniGameModelBuilder>()
                .As<IStampMiniGameModelBuilder>();
            builder.RegisterType<StampCardModelBuilder>()
                .As<IStampCardModelBuilder>();
            builder.RegisterType<StampMiniGameButtonStateProvider>()
                .As<IStampMiniGameButtonStateProvider>();
            // The animator and the panel component below are ExternallyOwned, so whoever resolves
            // them must dispose them.
            builder.RegisterType<StampMiniGamePlayAnimator>()
                .As<IStampMiniGamePlayAnimator>()
                .ExternallyOwned();
            // One random provider per authenticated scope, so every consumer in a session shares
            // the same instance.
            builder.RegisterType<RandomProvider>()
                .As<IRandomProvider>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            // Mini-game storage is shared within the authenticated scope and ends with it.
            builder.RegisterType<StampMiniGamesStorage>()
                .As<IStampMiniGamesStorage>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<StampMiniGamePanelComponent>()
                .As<IStampMiniGamePanelComponent>()
                .ExternallyOwned();
            builder.RegisterType<StampButtonTextsResolver>()
                .As<IStampButtonTextsResolver>();
            
            // Runs last, so its registrations are added after this module's own.
            StampCardsFeatureInfoConfiguration.ConfigureBuilder(builder);
        }

        private static void RegisterServices(ContainerBuilder builder)
        {
            // One service per authenticated scope. Its messaging subscriptions and queued rewards
            // last as long as that scope. It is not ExternallyOwned and implements IDisposable, so
            // ending the scope disposes it and releases the subscriptions.
            builder.RegisterType<StampCardsService>()
                .As<IStampCardsService>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<StampCardsIndicationService>()
                .As<IStampCardsIndicationService>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            // Unlike the two services above, the mini-game service gives a new instance per
            // dependency.
            builder.RegisterType<StampCardsMiniGameService>()
                .As<IStampCardsMiniGameService>();
        }

        private static void RegisterControllers(ContainerBuilder builder)
        {
            // Every controller here except the extender is ExternallyOwned, so the code that
            // creates a controller must dispose it.
            builder.RegisterType<StampCardsRootController>()
                .ExternallyOwned();
            builder.RegisterType<StampCardsFreeStampsTutorialController>()
                .ExternallyOwned();
            // The extender is exposed only as IStampCardsStarter and uses the default lifetime, so
            // the container tracks its disposal.
            builder.RegisterType<StampCardsControllerExtender>()
                .As<IStampCardsStarter>();
            // Only this closed generic type is registered. Another view argument would not
            // resolve.
            builder.RegisterType<PaymentPageFaceliftStampCardController<PaymentPageFaceliftStampCardView>>()
                .ExternallyOwned();
            builder.RegisterType<PaymentPageFaceliftStampRewardController>()
                .ExternallyOwned();
            builder.RegisterType<StampCardsMiniGameObserverController>()
                .ExternallyOwned();
            builder.RegisterType<StampCardsMiniGameMessagingController>()
                .ExternallyOwned();
            builder.RegisterType<StampCardsMiniGameRestoringController>()
                .ExternallyOwned();
            builder.RegisterType<StampCardsMiniGamePopupController>()
                .ExternallyOwned();
            builder.RegisterType<ExtraBenefitsBoxStampCardController<StampCardProgressIndicationView>>()
                .ExternallyOwned();
        }

        private static void RegisterCommands(ContainerBuilder builder)
        {
            // The two free-stamps commands are resolved by concrete type. The other commands are
            // resolved by interface only.
            builder.RegisterType<StampCardFreeStampsNeedRewardCommand>();
            builder.RegisterType<StampCardFreeStampsRewardCommand>();
            builder.RegisterType<StampCardErrorPopupCommand>()
                .As<IStampCardErrorPopupCommand>();
            builder.RegisterType<StampCardPrepareRecoveryCommand>()
                .As<IStampCardPrepareRecoveryCommand>();
            builder.RegisterType<StampMiniGameOpenPreviewCommand>()
                .As<IStampMiniGameOpenPreviewCommand>();
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            // Each view is ExternallyOwned, so its owner decides when it is disposed.
            builder.RegisterType<PaymentPageFaceliftStampCardView>()
                .ExternallyOwned();
            builder.RegisterType<PaymentPageFaceliftStampCoinView>()
                .ExternallyOwned();
            builder.RegisterType<PaymentPageFaceliftStampRewardPopupView>()
                .ExternallyOwned();
            builder.RegisterType<PaymentPageFaceliftStampMiniGamePopupView>()
                .ExternallyOwned();
            builder.RegisterType<PaymentPageFaceliftStampView>()
                .ExternallyOwned();
            builder.RegisterType<StampCardFreeStampsTutorialView>()
                .ExternallyOwned();
            builder.RegisterType<StampCardProgressIndicationView>()
                .ExternallyOwned();
            builder.RegisterType<StampRewardCoinView>()
                .ExternallyOwned();
            builder.RegisterType<StampRewardStampItemView>()
                .ExternallyOwned();
            builder.RegisterType<StampRewardGoldenStampItemView>()
                .ExternallyOwned();
            builder.RegisterType<PaymentPageFaceliftGoldenStampView>()
                .ExternallyOwned();
            builder.RegisterType<StampCardErrorPopup>()
                .ExternallyOwned();
        }

        private static void RegisterPresenters(ContainerBuilder builder)
        {
            builder.RegisterType<StampCardViewPresenter>()
                .ExternallyOwned();
            builder.RegisterType<StampCardProgressPresenter>()
                .ExternallyOwned();
            // These two presenters are not ExternallyOwned, so the lifetime scope disposes them if
            // they are disposable.
            builder.RegisterType<StampRewardDynamicStampsPresenter>();
            builder.RegisterType<StampRewardPopupPresenter>();
            builder.RegisterType<StampMiniGamePresenter>()
                .ExternallyOwned();
        }
    }
}
