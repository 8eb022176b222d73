/*
 * Registers the LevelRush Rally view types, factories and view providers with an Autofac container
 * builder, in three groups: arena, challenge-succeed and milestone-succeed. Views and factories
 * get Autofac's default lifetime, a new instance per resolution. Providers are either single
 * instances or bound through InScopeOf to a presenter type. Several milestone, indication and
 * milestone-succeed views are ExternallyOwned, so the container does not dispose them.
 * ConfigureArenaViews also sets a static debug flag, so calling it changes state beyond the
 * builder.
 */
namespace BRITEVEX.LevelRushRally.Bootstrap
{
    using Autofac;
    using ChallengeFailed.Presenter;
    using ChallengeSucceed.Presenter;
    using CommonViews.Popups;
    using Monosyne.Dev;
    using BRITEVEX.LevelRushRally.API.DynamicAssets;
    using BRITEVEX.LevelRushRally.API.ViewContracts;
    using View.Arena;
    using View.Common;
    using View.DynamicAssets;
    using Viper.Extensions;

    public class LevelRushRallyViewConfiguration
    {
        public static void ConfigureArenaViews(ContainerBuilder builder)
        {
            // This takes effect as soon as the method runs, before any container is built, and it
            // is a static setting rather than part of this builder.
            DebugOptions.DisableDisposeTracker = true;

            builder.RegisterType<LevelRushRallyCommonView>();

            // SingleInstance gives one provider for the container's lifetime, shared by every
            // consumer.
            builder
                .RegisterType<LevelRushRallyCommonViewProvider>()
                .As<ILevelRushRallyCommonViewProvider>()
                .SingleInstance();

            builder.RegisterType<LevelRushRallyArenaIntroView>();

            // The intro provider's lifetime is bound through InScopeOf to
            // LevelRushRallyArenaRootPresenter rather than being a container-wide single instance.
            builder
                .RegisterType<LevelRushRallyArenaIntroViewProvider>()
                .As<ILevelRushRallyArenaIntroViewProvider>()
                .InScopeOf(typeof(Arena.Root.Presenter.LevelRushRallyArenaRootPresenter));

            builder.RegisterType<LevelRushRallyMilestonesBindingFactory>().As<ILevelRushRallyMilestonesBindingFactory>();

            builder
                .RegisterType<LevelRushRallyArenaMilestonesView>()
                .As<ILevelRushRallyArenaMilestonesView>()
                .AsSelf();

            // This type and the layout view below are both registered as
            // ILevelRushRallyArenaMilestoneView. In Autofac the later registration wins when one
            // instance is resolved, while resolving a collection yields both.
            builder
                .RegisterType<LevelRushRallyArenaMilestoneView>()
                .As<ILevelRushRallyArenaMilestoneView>()
                .AsSelf()
                .ExternallyOwned();

            // Unlike the plain milestone view, this one is not ExternallyOwned, so the container
            // disposes it with its lifetime scope if it is disposable.
            builder
                .RegisterType<LevelRushRallyArenaMilestoneLayoutView>()
                .As<ILevelRushRallyArenaMilestoneView>()
                .AsSelf();

            builder
                .RegisterType<LevelRushRallyArenaMilestoneViewContent>()
                .As<ILevelRushRallyArenaMilestoneViewContent>()
                .AsSelf()
                .ExternallyOwned();

            builder
                .RegisterType<LevelRushRallyBallinkoIndicationView>()
                .As<ILevelRushRallyBallinkoIndicationView>()
                .AsSelf()
                .ExternallyOwned();

            builder.RegisterType<LevelRushRallyArenaChallengeView>();

            builder
                .RegisterType<LevelRushRallyArenaChallengeViewProvider>()
                .As<ILevelRushRallyArenaChallengeViewProvider>()
                .InScopeOf(typeof(Arena.Root.Presenter.LevelRushRallyArenaRootPresenter));

            builder.RegisterType<AssetInfoSpriteFrameSheetFactory>().As<IAssetInfoFactory>();

            builder.RegisterType<LevelRushRallyChallengeFailedView>();

            // The failed-challenge provider is scoped to LevelRushRallyChallengeFailedPresenter,
            // unlike the arena providers above, which use the arena root presenter.
            builder
                .RegisterType<LevelRushRallyChallengeFailedViewProvider>()
                .As<ILevelRushRallyChallengeFailedViewProvider>()
                .InScopeOf(typeof(LevelRushRallyChallengeFailedPresenter));

            builder.RegisterType<LevelRushRallyMilestoneViewFactory>().As<ILevelRushRallyMilestoneViewFactory>();
            builder.RegisterType<GenericErrorPopup>();
            builder.RegisterType<ConnectionLostPopup>();
        }

        public static void ConfigureChallengeSucceedViews(ContainerBuilder builder)
        {
            builder.RegisterType<View.ChallengeSucceed.LevelRushRallyChallengeSucceedView>();

            builder
                .RegisterType<View.ChallengeSucceed.LevelRushRallyChallengeSucceedViewProvider>()
                .As<ILevelRushRallyChallengeSucceedViewProvider>()
                .InScopeOf(typeof(LevelRushRallyChallengeSucceedPresenter));
        }

        /// <summary>
        /// Each of the three milestone-succeed views can be resolved by interface or by concrete
        /// type, and none is disposed by the container. Their providers below are single instances.
        /// </summary>
        public static void ConfigureMilestoneSucceedView(ContainerBuilder builder)
        {
            builder
                .RegisterType<View.MilestoneSucceed.LevelRushMilestoneSucceedCelebrationView>()
                .As<ILevelRushMilestoneSucceedCelebrationView>()
                .AsSelf()
                .ExternallyOwned();

            builder
                .RegisterType<View.MilestoneSucceed.LevelRushMilestoneSucceedDecisionView>()
                .As<ILevelRushMilestoneSucceedDecisionView>()
                .AsSelf()
                .ExternallyOwned();

            builder
                .RegisterType<View.MilestoneSucceed.LevelRushMilestoneSucceedAreYouSureView>()
                .As<ILevelRushMilestoneSucceedAreYouSureView>()
                .AsSelf()
                .ExternallyOwned();

            builder
                .RegisterType<View.MilestoneSucceed.LevelRushMilestoneSucceedCelebrationViewProvider>()
                .As<ILevelRushMilestoneSucceedCelebrationViewProvider>()
                .SingleInstance();

            builder
                .RegisterType<View.MilestoneSucceed.LevelRushMilestoneSucceedDecisionViewProvider>()
                .As<ILevelRushMilestoneSucceedDecisionViewProvider>()
                .SingleInstance();

            builder
                .RegisterType<View.MilestoneSucceed.LevelRushMilestoneSucceedAreYouSureViewProvider>()
                .As<ILevelRushMilestoneSucceedAreYouSureViewProvider>()
                .SingleInstance();
        }
    }
}
