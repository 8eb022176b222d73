/*
 * Registers the feature's types with Autofac. Registrations marked SingleInstance are shared
 * across the container: the command binder, the bingo storage, the existence storage and the
 * starter. Commands, interactors and controllers therefore see one board state and one open board.
 * Every other type gets a new instance per resolution. The widget and lobby bootstrappers add
 * their own registrations into this same builder, and SlotoCardsBingoBuilder later builds each
 * board's child container from the scope it is given.
 */
using Autofac;
using EventBus.Extensions.Commands;
using SF.Common.Time;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SlotoCardsBingo.Analytics;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Service;
using BRITEVEX.SlotoCardsBingo.Bingo.Command;
using BRITEVEX.SlotoCardsBingo.Bingo.Command.Storage;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Service;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Storage;
using BRITEVEX.SlotoCardsBingo.Bootstrap.Command;
using BRITEVEX.SlotoCardsBingo.Bootstrap.Controller;
using BRITEVEX.SlotoCardsBingo.Indication.Lobby.Bootstrap;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.Bootstrap;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.Monitor;
using BRITEVEX.SlotoCardsBingo.Monitor;

namespace BRITEVEX.SlotoCardsBingo.Bootstrap
{
    /// <summary>
    /// The card bingo feature, named by ModulesRegistratorCommand: its commands on "BRITEVEX.SlotoCardsBingo", the
    /// board's server calls, state and completion (one for the app), the board's opening and closing, the watch on
    /// the server's board changes, the in-machine widget and lobby icon (their own bootstrappers), and the starter
    /// of its controller in the signed-in session.
    /// </summary>
    public class SlotoCardsBingoBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Registered both as IEventBusCommandsBinder and as itself, so it can be found among
            // other binders or resolved directly.
            builder.RegisterType<SlotoCardsBingoCommandsBinder>().As<IEventBusCommandsBinder>().AsSelf().SingleInstance();
            // Bus command handlers are not single instances, so each resolution builds a fresh
            // handler with its own dependencies.
            builder.RegisterType<OpenSlotoCardsBingoEventBusCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<CloseSlotoCardsBingoEventBusCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<GetBingoCardsEventBusCommand>().As<IEventBusCommand>().AsSelf();

            builder.RegisterType<BingoService>().As<IBingoService>();
            builder.RegisterType<BingoIntroductionScreenService>().As<IBingoIntroductionScreenService>();
            builder.RegisterType<BingoStateBuilder>().As<IBingoStateBuilder>();
            builder.RegisterType<BingoCompletionCalculator>().As<IBingoCompletionCalculator>();
            // One instance serves both the reading and the mutating interface. Without
            // SingleInstance, writers and readers would each get separate storage and never see
            // each other's state.
            builder.RegisterType<BingoStorage>().As<IBingoStorage>().As<IBingoStorageMutator>().SingleInstance();
            // One registration answers three interfaces, and each resolution of any of them makes
            // a new interactor.
            builder.RegisterType<BingoBoardInteractor>().As<IBingoBoardInteractor>().As<IBingoCardsInteractor>()
                .As<IBingoInfoInteractor>();
            builder.RegisterType<BingoCardsProvider>().As<IBingoCardsProvider>();
            builder.RegisterType<BingoAnalytics>().As<IBingoAnalytics>();
            builder.RegisterType<DelayWrapper>().As<IDelayWrapper>();

            // Single instance so the open and close commands, resolved separately, reach the same
            // existence slot.
            builder.RegisterType<BingoExistenceStorage>().As<IBingoExistenceStorage>().SingleInstance();
            builder.RegisterType<SlotoCardsBingoBuilder>().As<ISlotoCardsBingoBuilder>();
            builder.RegisterType<OpenBingoBoardCommand>().As<IOpenBingoBoardCommand>();
            builder.RegisterType<CloseBingoBoardCommand>().As<ICloseBingoBoardCommand>();

            builder.RegisterType<BingoStateUpdateService>().As<IBingoStateUpdateService>();
            builder.RegisterType<BingoAutoOpenController>().As<IBingoAutoOpenController>();
            builder.RegisterType<BingoWidgetStartController>().As<IBingoWidgetStartController>();
            // Loaded directly into this builder, so their registrations share this container and
            // its single instances.
            new BingoWidgetBootstrapper().Load(builder);
            new LobbyIndicationBootstrapper().Load(builder);

            // ExternallyOwned means Autofac does not dispose the controller when its scope ends,
            // so whoever resolves it has to stop and dispose it.
            builder.RegisterType<SlotoCardsBingoController>().ExternallyOwned();
            builder.RegisterType<SlotoCardsBingoStarter>().As<IFeatureModuleStartable>().SingleInstance();
        }
    }
}
