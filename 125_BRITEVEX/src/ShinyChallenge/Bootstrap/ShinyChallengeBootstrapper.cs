/*
 * Wires the shiny challenge feature into an Autofac ContainerBuilder. Register adds the builder
 * that creates the presentation tree, a shared feature storage, the root presenter, the event-bus
 * command binder and commands, the open command and the feature-info skin builder. It then calls
 * RegisterViews for the feature's view types. Only the storage and the binder are single
 * instances; every other type gets Autofac's default of a new instance per resolve.
 */
using Autofac;
using EventBus.Extensions.Bootstrap;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.DependencyInjection;
using BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder;
using BRITEVEX.ShinyChallenge.Bootstrap.Command;
using BRITEVEX.ShinyChallenge.Cards.Presenter;
using BRITEVEX.ShinyChallenge.Challenge.Presenter;
using BRITEVEX.ShinyChallenge.Challenge.View;
using BRITEVEX.ShinyChallenge.Common.View;
using BRITEVEX.ShinyChallenge.Root.Command;
using BRITEVEX.ShinyChallenge.Root.Presenter;
using BRITEVEX.ShinyChallenge.Common.View.CardItemView;
using BRITEVEX.ShinyChallenge.Common.View.ItemsView;
using BRITEVEX.ShinyChallenge.FeatureInfo;
using BRITEVEX.ShinyChallenge.Header.Default.View;
using BRITEVEX.ShinyChallenge.Header.Milestones.View;
using BRITEVEX.ShinyChallenge.Winning.View;
using BRITEVEX.Viper.Extensions.Storage;

namespace BRITEVEX.ShinyChallenge.Bootstrap
{
    /// <summary>
    /// Registers the feature's dependencies into the DI container (Autofac).
    /// </summary>
    public class ShinyChallengeBootstrapper : IModuleBootstrapper
    {
        #region Public Methods

        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ShinyChallengeBuilder>().As<IShinyChallengeBuilder>();

            // SingleInstance makes every resolve of IViewerFeatureStorage within this container
            // return one shared ViperFeatureStorage.
            builder.RegisterType<ViperFeatureStorage>().As<IViperFeatureStorage>()
                .SingleInstance();

            builder.RegisterType<ShinyChallengeRootPresenter>();

            // The binder is a single instance registered both as the interface and AsSelf, so
            // resolving either gives the same object.
            builder.RegisterType<ShinyChallengeCommandsBinder>()
                .As<IEventBusCommandsBinder>()
                .SingleInstance()
                .AsSelf();

            // The command is exposed both as IEventBusCommand and as its own type, and each
            // resolve creates a new instance.
            builder.RegisterType<OpenShinyChallengeEventBusCommand>()
                .As<IEventBusCommand>()
                .AsSelf();

            builder.RegisterType<OpenShinyChallengeCommand>().As<IOpenShinyChallengeCommand>();

            builder.RegisterType<ShinyChallengeFeatureInfoSkinBuilder>().As<IFeatureInfoSkinBuilder>();

            RegisterViews(builder);
        }

        /// <summary>
        /// ExternallyOwned stops Autofac from disposing these views when their lifetime scope ends,
        /// so whoever holds a view is responsible for releasing it.
        /// </summary>
        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<ShinyChallengeView>().ExternallyOwned();
            builder.RegisterType<ShinyChallengeCardsView>().ExternallyOwned();
            builder.RegisterType<ShinyChallengeCardItemView>().ExternallyOwned();
            builder.RegisterType<DefaultShinyChallengeHeaderView>().ExternallyOwned();
            builder.RegisterType<ShinyChallengeWinView>().ExternallyOwned();
            builder.RegisterType<ShinyChallengeFeatureInfoView>().ExternallyOwned();
            builder.RegisterType<MilestonesShinyChallengeHeaderView>().ExternallyOwned();
            builder.RegisterType<MilestoneItemView>().ExternallyOwned();
            builder.RegisterType<ShinyChallengeMilestoneWinView>().ExternallyOwned();
        }

        #endregion
    }
}
