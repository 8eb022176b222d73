/*
 * Tries to restore a puzzle game from a bus command. It returns early when the context is null or
 * the feature check on its game type fails. Otherwise it awaits the restore command with the
 * context's view context and game type.
 */
namespace BRITEVEX.PuzzleCardGame.Bootstrap.Command
{
    using System.Threading;
    using System.Threading.Tasks;
    using API;
    using EventBus;
    using EventBus.Extensions.Commands;
    using Game.Recovery.Command;
    using HeroGame.Bootstrap.Verification;

    public class TryRestorePuzzleCardGameEventBusCommand : EventBusCommand<IPuzzleGameContext>
    {
        private readonly IHeroGameFeatureVerificator _featureVerificator;
        private readonly IRestorePuzzleCardGameCommand _restorePuzzleCardGameCommand;

        public TryRestorePuzzleCardGameEventBusCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IHeroGameFeatureVerificator featureVerificator,
            IRestorePuzzleCardGameCommand restorePuzzleCardGameCommand)
            : base(
                responseWithTopic,
                busService)
        {
            _featureVerificator = featureVerificator;
            _restorePuzzleCardGameCommand = restorePuzzleCardGameCommand;
        }

        protected override async Task ProcessCommand(IPuzzleGameContext param)
        {
            // This check receives only the game type. The activate-and-start command passes both
            // the hero game id and the type, and activate-with-restore passes only the hero id.
            if (param == null || !_featureVerificator.VerifyFeatureHeroGameEnable(param.GameType))
            {
                return;
            }

            // With CancellationToken.None the restore runs to the end no matter what happens on
            // the caller's side.
            await _restorePuzzleCardGameCommand.Execute(param.ViewContext, param.GameType, CancellationToken.None);
        }
    }
}
