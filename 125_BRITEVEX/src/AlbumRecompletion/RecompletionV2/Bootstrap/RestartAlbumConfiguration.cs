/*
 * Registers the restart-album command chain with the container: the event-bus command, the inner
 * command, the builder, the root presenter and the popup view. The feature-instance storage is
 * registered as a single instance, so every consumer resolves the same object.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Command;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Command.Storage;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.View;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Bootstrap
{
    public class RestartAlbumConfiguration 
    {
        public static void ConfigureModule(ContainerBuilder builder)
        {
            // Exposed both as itself and as IEventBusCommand, so it can be resolved directly or
            // collected among the event-bus commands.
            builder.RegisterType<RestartAlbumEventBusCommand>()
                .AsSelf()
                .As<IEventBusCommand>();
            builder.RegisterType<RestartAlbumCommand>()
                .As<IRestartAlbumCommand>();
            builder.RegisterType<RestartAlbumFeatureInstanceStorage>()
                .As<IRestartAlbumFeatureInstanceStorage>()
                .SingleInstance();
            builder.RegisterType<RestartAlbumBuilder>()
                .AsSelf()
                .As<IRestartAlbumBuilder>();
            builder.RegisterType<RestartAlbumRootPresenter>();
            
            RegisterViews(builder); 
        }

        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<RestartAlbumPopupView>();
        }
    }
}
