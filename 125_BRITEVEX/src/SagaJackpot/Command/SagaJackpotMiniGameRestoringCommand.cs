/*
 * Replays mini-games left unfinished. It returns early when the feature is off or the repository
 * reports nothing to restore. Otherwise it plays each active mini-game id in turn through
 * SagaJackpotPlayMiniGameCommand. A cancellation ends the run immediately, and any failed game
 * downgrades the result. After all games have been tried, it clears the repository's restoring
 * state.
 */
using System.Threading;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SagaJackpot.Enum;
using BRITEVEX.SagaJackpot.PrizePools;
using System.Threading.Tasks;

namespace BRITEVEX.SagaJackpot.Command
{
    public class SagaJackpotMiniGameRestoringCommand
    {
        private readonly IPrizePoolRepository _prizePoolRepository;
        private readonly ICommandFactory _commandFactory;
        private readonly SagaJackpotConfiguration _configuration;

        public SagaJackpotMiniGameRestoringCommand(IPrizePoolRepository prizePoolRepository, ICommandFactory commandFactory, SagaJackpotConfiguration configuration)
        {
            _prizePoolRepository = prizePoolRepository;
            _commandFactory = commandFactory;
            _configuration = configuration;
        }

        public async Task<RestoringResult> Execute(IControllerBase controller, CancellationToken token)
        {
            if (!_configuration.IsFeatureEnabled)
            {
                return RestoringResult.RestoringIsNotNeeded;
            }

            if (!_prizePoolRepository.IsRestoringNeeded)
            {
                return RestoringResult.NoGamesForRestoring;
            }

            RestoringResult result = RestoringResult.AllGamesRestored;
            // Games run one at a time; each is awaited before the next, and the command is fetched
            // from the factory per game.
            foreach (string jackpotWheelId in _prizePoolRepository.ActiveMiniGames)
            {
                bool restored = await _commandFactory.Get<SagaJackpotPlayMiniGameCommand>().Execute(controller, jackpotWheelId);
                // Returning here skips ResetRestoring, so the repository still reports restoring
                // as needed.
                if (token.IsCancellationRequested)
                {
                    return RestoringResult.CancellationRequestedDuringRestoring;
                }

                if (!restored)
                {
                    result = RestoringResult.NotAllGamesRestored;
                }
            }

            // Runs after failed games too, including those for which the play command called
            // SetRestoringNeeded.
            _prizePoolRepository.ResetRestoring();

            return result;
        }
    }
}
