/*
 * Restores, activates and then starts a hero's puzzle game within one bus command. ProcessCommand
 * checks the payload and the feature flag, stores the parameters in a field and maps the hero to a
 * game type. It then chains RestoreGames, ActivateGame and PlayGame through Observable, passing
 * the stop token to each step. The game id returned by activation flows into PlayGame, and the
 * chain ends in a Catch whose handler discards what it receives and is given Unit.Nothing. Because
 * the helpers read the shared field, a second call on the same instance before the first finishes
 * would overwrite the parameters the first chain still uses.
 */
namespace BRITEVEX.PuzzleCardGame.Bootstrap.Command
{
    using API;
    using API.Commands;
    using EventBus;
    using EventBus.Extensions.Commands;
    using Game.Recovery.Command;
    using Game.Root;
    using HeroGame.Activation.Command;
    using HeroGame.Bootstrap.Verification;
    using HeroGame.Common.Interactor;
    using Monosyne;
    using System.Threading.Tasks;
    using SF.Common;

    public class ActivateWithRestorePuzzleGameEventBusCommand : EventBusCommand<ActivateWithRestorePuzzleGameParameters>
    {
        private readonly IActivatePuzzleGameCommand _activateCommand;
        private readonly IStartPuzzleCardGameCommand _playCommand;
        private readonly IHeroGameFeatureVerificator _featureVerificator;
        private readonly IHeroGameTypeMap _heroGameTypeMap;
        private readonly IRestorePuzzleCardGameCommand _restoreCommand;

        /// <summary>
        /// Set on every accepted call before the chain starts; all three helper steps read their
        /// inputs from here rather than from arguments.
        /// </summary>
        private ActivateWithRestorePuzzleGameParameters _parameters;

        public ActivateWithRestorePuzzleGameEventBusCommand(
            ResponseWithTopic responseWithTopic, 
            IEventBusService busService,
            IActivatePuzzleGameCommand activatCommand,
            IRestorePuzzleCardGameCommand restoreCommand,
            IStartPuzzleCardGameCommand playCommand,
            IHeroGameFeatureVerificator featureVerificator,
            IHeroGameTypeMap heroGameTypeMap)
            : base(responseWithTopic, busService)
        {
            _activateCommand = activatCommand;
            _restoreCommand = restoreCommand;
            _playCommand = playCommand;
            _featureVerificator = featureVerificator;
            _heroGameTypeMap = heroGameTypeMap;
        }

        protected override Task ProcessCommand(ActivateWithRestorePuzzleGameParameters parameters)
        {
            // Unlike the context-based commands, this check gets only the hero id.
            if (parameters == null || !_featureVerificator.VerifyFeatureHeroGameEnable(parameters.HeroId))
            {
                return Task.FromResult(Unit.Nothing);
            }
            
            _parameters = parameters;

            var stopToken = _parameters.StopToken;

            // The game type is resolved once, before the chain, and the same value is used by both
            // the restore step and the play step.
            var gameType = _heroGameTypeMap.GetGameTypeByHero(parameters.HeroId);

            return Observable
                .FromAsync(() => RestoreGames(gameType))
                .Then(ActivateGame, stopToken)
                .Then(x => PlayGame(x, gameType), stopToken)
                .Catch(_ => {}, Unit.Nothing, stopToken);
        }

        private async Task<Unit> RestoreGames(string gameType)
        {
            return await _restoreCommand.Execute(_parameters.ViewContext, gameType, _parameters.StopToken);
        }

        /// <summary>
        /// The parameter receives the restore step's Unit and is ignored. The string returned by
        /// the activate command becomes the gameId argument of PlayGame.
        /// </summary>
        private async Task<string> ActivateGame(Unit stub)
        {
            return await _activateCommand.Execute(_parameters.HeroId, _parameters.ActivationSource, _parameters.StopToken);
        }

        private async Task<Unit> PlayGame(string gameId, string gameType)
        {
            // If a stop was requested after activation finished, the game is activated but not
            // started.
            if (_parameters.StopToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            // The new context combines the caller's view context, the game type mapped from the
            // hero and the id produced by activation.
            var context = new PuzzleGameContext(_parameters.ViewContext, gameType, gameId);
            
            await _playCommand.Execute(context);

            return Unit.Nothing;
        }
    }
}
