/*
 * Registers the board game types with Autofac. Model builders, the validator, the API, the notify
 * services and the settings get one instance per lifetime scope tagged "Authenticated". Resolving
 * them outside such a scope fails, and each new authenticated scope gets fresh instances. The
 * background node builder, the pawn animation builder and the progress synchronizer are created
 * anew on every resolve.
 */
using Autofac;
using BRITEVEX.BoardGame.API;
using BRITEVEX.BoardGame.Builder;
using BRITEVEX.BoardGame.Model.Builder;
using BRITEVEX.BoardGame.Service;
using BRITEVEX.BoardGame.Settings;
using BRITEVEX.BoardGame.Sync;
using BRITEVEX.BoardGame.Utils;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.BoardGame.Registration {
    public class BoardGameModule : IModuleBootstrapper {
        public void Register(ContainerBuilder builder) {
            builder.RegisterType<BoardMovesModelBuilder>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BoardValidator>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BoardFullInfoModelBuilder>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BoardMovesReceivedModelBuilder>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BoardUserProgressModelBuilder>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BoardProgressMessageModelBuilder>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BoardShortInfoModelBuilder>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BoardBackgroundNodeBuilder>().InstancePerDependency();
            builder.RegisterType<PawnMoveAnimationBuilder>().InstancePerDependency();
            builder.RegisterType<InGameProgressUpdateSynchronizer>().InstancePerDependency();

            // One shared BoardMovesReceivedSynchronizator serves both the dispatcher and the
            // setter interfaces, so callers of either reach the same object. It lives for the
            // whole container rather than for a single authenticated scope.
            builder.RegisterType<BoardMovesReceivedSynchronizator>()
                .As<IMovesReceivedStateDispatcher>()
                .As<IMovesReceivedStateSetter>()
                .SingleInstance();

            // BoardProgressNotifyService subscribes to messages in its constructor, so it starts
            // listening when the authenticated scope first resolves it. Autofac disposes it when
            // that scope ends.
            builder.RegisterType<BoardProgressNotifyService>()
                .As<IBoardProgressNotifyService>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<BoardGameApi>()
                .As<IBoardGameApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<BoardMovesReceivedNotifyService>()
                .As<IBoardMovesReceivedNotifyService>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<BoardSettings>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
