using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.PuzzleCardGame.Bootstrap.Command;
using BRITEVEX.PuzzleCardGame.Bootstrap.SkinBuilder;
using BRITEVEX.PuzzleCardGame.Game.Root;
using BRITEVEX.PuzzleCardGame.HeroGame.Activation.Command;
using BRITEVEX.PuzzleCardGame.Game.Recovery.Command;
using BRITEVEX.PuzzleCardGame.Game.Recovery.Controller;
using BRITEVEX.PuzzleCardGame.Game.Root.Storage;
using BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap;
using BRITEVEX.PuzzleCardGame.HeroWidget.Bootstrap;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.PuzzleCardGame.Bootstrap
{
    /// <summary>
    /// The hero puzzle card game (094), named by ModulesRegistratorCommand: its commands on "BRITEVEX.PuzzleCardGame"
    /// and the restore lookup (the ids of a game type's unfinished games), with the feature's storage and the view
    /// context register its lobby widget keeps its locked contexts in; the hero games' and the hero widget's own
    /// registrations (HeroGameConfiguration, HeroWidgetConfiguration, which nothing called) and the feature root that
    /// registers the hero games and runs the widget; the shiny games' recovery starter and its controller, which nothing
    /// registered; the game's start (StartPuzzleCardGame, with its hero activated first:
    /// ActivateAndStartPuzzleCardGame, ActivateWithRestorePuzzleGame; TryRestorePuzzleCardGame) and its builder.
    /// </summary>
    public class PuzzleCardGameModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<PuzzleCardGameCommandsBinder>().As<IEventBusCommandsBinder>().AsSelf().SingleInstance();
            builder.RegisterType<GetPuzzleCardGameIdsToRestoreEventBusCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<GetPuzzleCardGameIdsToRestoreCommand>().As<IGetPuzzleCardGameIdsToRestoreCommand>();
            builder.RegisterType<PuzzleCardGameFeatureStorage>().As<IPuzzleCardGameFeatureStorage>().SingleInstance();
            builder.RegisterType<StartPuzzleCardGameEventBusCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<ActivateAndStartPuzzleCardGameEventBusCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<ActivateWithRestorePuzzleGameEventBusCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<TryRestorePuzzleCardGameEventBusCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<StartPuzzleCardGameCommand>().As<IStartPuzzleCardGameCommand>();
            builder.RegisterType<ActivateAndStartPuzzleCardGameCommand>().As<IActivateAndStartPuzzleCardGameCommand>();
            builder.RegisterType<ActivatePuzzleGameCommand>().As<IActivatePuzzleGameCommand>();
            builder.RegisterType<RestorePuzzleCardGameCommand>().As<IRestorePuzzleCardGameCommand>();
            builder.RegisterType<PuzzleCardGameBuilder>().As<IPuzzleCardGameBuilder>();
            builder.RegisterType<SkinBuilderFactory>().As<ISkinBuilderFactory>().SingleInstance();
            HeroGameConfiguration.ConfigureModule(builder);
            HeroWidgetConfiguration.ConfigureModule(builder);
            builder.RegisterType<PuzzleCardGameFeatureModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<PuzzleCardGameFeatureController>().ExternallyOwned();
            builder.RegisterType<ShinyPuzzleCardGameRecoveryFeatureStarter>().As<IFeatureModuleStartable>().SingleInstance();
            builder.RegisterType<PuzzleCardGameRecoveryController>().ExternallyOwned();
        }
    }
}
