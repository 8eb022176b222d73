/*
 * Registers album recompletion in the application container. It adds the event bus command and its
 * binder, the open command, instance storage, the presentation builder, root presenter and delay
 * wrapper, then the concrete views, then the restart, conversion duplicates and lobby banner
 * sub-configurations. Register only forwards to the static Configuration, so the same
 * registrations can be applied without a module instance. The step presenters and interactors are
 * not registered here, because AlbumRecompletionBuilder adds them to its child container for each
 * presentation.
 */
using Autofac;
using EventBus.Extensions.Commands;
using SF.Common.Time;
using SF.Common.View;
using BRITEVEX.AlbumRecompletion.API;
using BRITEVEX.AlbumRecompletion.Bootstrap.Command;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.Bootstrap;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Bootstrap;
using BRITEVEX.AlbumRecompletion.Recompletion;
using BRITEVEX.AlbumRecompletion.Recompletion.Command;
using BRITEVEX.AlbumRecompletion.Recompletion.Command.Storage;
using BRITEVEX.AlbumRecompletion.Recompletion.Info.Interactor;
using BRITEVEX.AlbumRecompletion.Recompletion.Info.Presenter;
using BRITEVEX.AlbumRecompletion.Recompletion.Info.View;
using BRITEVEX.AlbumRecompletion.Recompletion.Intro.Interactor;
using BRITEVEX.AlbumRecompletion.Recompletion.Intro.Presenter;
using BRITEVEX.AlbumRecompletion.Recompletion.Intro.View;
using BRITEVEX.AlbumRecompletion.Recompletion.Loading.Interactor;
using BRITEVEX.AlbumRecompletion.Recompletion.Loading.Presenter;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Interactor;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Presenter;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Service;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Storage;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.View;
using BRITEVEX.AlbumRecompletion.Recompletion.Reward.Interactor;
using BRITEVEX.AlbumRecompletion.Recompletion.Reward.Presenter;
using BRITEVEX.AlbumRecompletion.Recompletion.Reward.View;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Bootstrap;
using BRITEVEX.AshesEngine;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.AlbumRecompletion.Bootstrap
{
    public class AlbumRecompletionModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            Configuration(builder);
        }

        /// <summary>
        /// Only the concrete view classes are registered here, and their interfaces are bound in
        /// AlbumRecompletionBuilder.
        /// </summary>
        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<AlbumRecompletionIntroView>();
            builder.RegisterType<AlbumRecompletionView>();
            builder.RegisterType<AlbumRecompletionRewardView>();
            builder.RegisterType<AlbumRecompletionInfoView>();
        }

        public static void Configuration(ContainerBuilder builder)
        {
            // Resolvable either by its own type or as an IEventBusCommand.
            builder.RegisterType<TryOpenAlbumRecompletionEventBusCommand>()
                .AsSelf()
                .As<IEventBusCommand>();

            // A single instance is used because the binder subscribes its topics in its
            // constructor, and a second instance would bind the same topics again.
            builder.RegisterType<AlbumRecompletionCommandsBinder>()
                .AsSelf()
                .As<IEventBusCommandsBinder>()
                .SingleInstance();

            builder.RegisterType<OpenAlbumRecompletionCommand>()
                .As<IOpenAlbumRecompletionCommand>();

            // One shared storage serves the whole container, so state stored through one consumer
            // is seen by all others.
            builder.RegisterType<AlbumRecompletionInstanceStorage>()
                .As<IAlbumRecompletionInstanceStorage>()
                .SingleInstance();

            builder.RegisterType<AlbumRecompletionBuilder>()
                .AsSelf()
                .As<IAlbumRecompletionBuilder>();

            builder.RegisterType<AlbumRecompletionRootPresenter>();

            builder.RegisterType<DelayWrapper>()
                .As<IDelayWrapper>();
  
            RegisterViews(builder);

            // Runs after the module's own registrations, and in Autofac a later registration of
            // the same service becomes the default.
            RestartAlbumConfiguration.ConfigureModule(builder);

            ConversionDuplicatesConfiguration.ConfigureModule(builder);

            LobbyBannerConfiguration.ConfigureModule(builder);
        }
    }
}
