/*
 * Registers the services shared across the LevelRushRally feature with Autofac, then adds the
 * error-handling and loading-flow registrations. The storages, the messaging service and the event
 * aggregator are single instances, so every consumer of the container sees the same state. The
 * remaining types get a new instance each time they are resolved.
 */
using Autofac;
using SF.Common.View;
using SF.Common.View.Sprite;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using BRITEVEX.LevelRushRally.ChallengeFailed.Presenter;
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.LevelRushRally.Common.Presenter;
using BRITEVEX.LevelRushRally.Common.Service;
using BRITEVEX.LevelRushRally.Common.Storage;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Service;
using BRITEVEX.LevelRushRally.NotificationMonitoring.Storage;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;
using BRITEVEX.Viper.Extensions.LoadingFlow.Bootstrap;
using BRITEVEX.Viper.Extensions.Messaging;
using BRITEVEX.Viper.Extensions.Timer.Presenter;

namespace BRITEVEX.LevelRushRally.Common.Bootstrap
{
    public class LevelRushRallyCommonConfiguration
    {
        public static void ConfigureFeature(ContainerBuilder builder)
        {
            builder.RegisterType<Overlay>().As<IOverlay>();
            builder.RegisterType<MessagingService>().As<IMessagingService>().SingleInstance();
            // One instance backs both the read and mutator interfaces, so changes made through the
            // mutator are seen by readers.
            builder.RegisterType<LevelRushRallyChallengeChallengeStorage>().As<ILevelRushRallyChallengeStorage>().As<ILevelRushRallyChallengeStorageMutator>().SingleInstance();
            builder.RegisterType<LevelRushRallyService>().As<ILevelRushRallyService>();
            builder.RegisterType<LevelRushRallyEventAggregator>().As<ILevelRushRallyEventAggregator>().SingleInstance();
            builder.RegisterType<LevelRushRallyNotificationService>().As<ILevelRushRallyNotificationService>();
            builder.RegisterType<LevelRashRallyChallengeBuilder>().As<ILevelRashRallyChallengeBuilder>();
            builder.RegisterType<LevelRashRallyChallengeProvider>().As<ILevelRashRallyChallengeProvider>();
            builder.RegisterType<LevelRashRallyChallengeSucceedBuilder>().As<ILevelRashRallyChallengeSucceedBuilder>();
            builder.RegisterType<LevelRushRallyChallengeNotificationStorage>().As<ILevelRushRallyChallengeNotificationStorage>().SingleInstance();
            builder.RegisterType<LevelRushRallyConfigProvider>().As<ILevelRushRallyConfigProvider>();
            builder.RegisterType<SpriteFrameSheetFactory>().As<ISpriteFrameSheetFactory>();
            // Registered as itself, so it is resolved by its concrete type.
            builder.RegisterType<TimerPresenter>();

            builder.RegisterType<LevelRushRallyMilestoneViewDataBuilder>().As<ILevelRushRallyMilestoneViewDataBuilder>();
            builder.RegisterType<LevelRushRallyMilestoneRewardValueFormatter>().As<ILevelRushRallyMilestoneRewardValueFormatter>();
            builder.RegisterType<LevelRushRestoringPresenter>();

            // The succeed configuration registers these two types as well. Autofac resolves a
            // service to its last registration, so whichever configuration runs later supplies the
            // default, with the same lifetimes either way.
            builder.RegisterType<LevelRushRallyMilestoneIconsStorage>().As<ILevelRushRallyMilestoneIconsStorage>().As<ILevelRushRallyMilestoneIconsStorageMutable>().SingleInstance();
            builder.RegisterType<LevelRushRallyMilestoneIconsProvider>().As<ILevelRushRallyMilestoneIconsProvider>();
            // The shared error-handling and loading-flow modules add their registrations to this
            // same builder.
            ErrorHandlingConfiguration.ConfigureBuilder(builder);
            LoadingFlowConfiguration.ConfigureBuilder(builder);
        }
    }
}
