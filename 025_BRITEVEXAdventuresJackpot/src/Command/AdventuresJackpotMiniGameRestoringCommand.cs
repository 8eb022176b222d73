/*
 * Replays jackpot mini-games that were left unfinished. It asks the communal jackpot service for
 * jackpot info and finds the jackpot whose instance id matches the repository's current model.
 * Each active mini-game of that jackpot is played in turn through the play-mini-game command. The
 * repository's restoring flag is cleared once all of them have been tried. Early returns for a
 * disabled feature, no pending restore, a missing jackpot or cancellation leave the flag as it
 * was.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using SF.Common.Controllers.Infra;
using BRITEVEX.AdventuresJackpot.API.Command;
using BRITEVEX.AdventuresJackpot.API.Enum;
using BRITEVEX.AdventuresJackpot.PrizePools;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommunalJackpot.API.Service;

namespace BRITEVEX.AdventuresJackpot.Command
{
    public class AdventuresJackpotMiniGameRestoringCommand : API.Command.IAdventuresJackpotMiniGameRestoringCommand
    {
        private readonly IPrizePoolRepository _prizePoolRepository;
        private readonly ICommandFactory _commandFactory;
        private readonly ICommunalJackpotService _jackpotService;
        private readonly AdventuresJackpotConfiguration _configuration;

        public AdventuresJackpotMiniGameRestoringCommand(IPrizePoolRepository prizePoolRepository, 
            ICommandFactory commandFactory, 
            ICommunalJackpotService jackpotService,
            AdventuresJackpotConfiguration configuration)
        {
            _prizePoolRepository = prizePoolRepository;
            _commandFactory = commandFactory;
            _jackpotService = jackpotService;
            _configuration = configuration;
        }

        public async Task<RestoringResult> Execute(IControllerBase controller, int priority, CancellationToken token)
        {
            if (!_configuration.IsFeatureEnabled)
            {
                return RestoringResult.FeatureIsDisabled;
            }
            
            if (!_prizePoolRepository.IsRestoringNeeded)
            {
                return RestoringResult.RestoringNotNeeded;
            }

            var jackpotInfo = 
                await _jackpotService.GetJackpotInfo("QUEST_JP");

            if (token.IsCancellationRequested)
            {
                return RestoringResult.Cancelled;
            }
            
            // A null jackpotInfo also ends as ActiveJackpotNotFound, because the null-conditional
            // makes activeJackpot null.
            var activeJackpot = 
                jackpotInfo?.Jackpots.FirstOrDefault(j => j.JackpotInstanceId == _prizePoolRepository.JackpotModel.JackpotInstanceId);

            if (activeJackpot == null)
            {
                return RestoringResult.ActiveJackpotNotFound;
            }
            
            // The result starts as Success or ActiveMiniGameNotFound and becomes
            // CanNotPlayMiniGame on any failure. For example, with two mini-games where the first
            // fails and the second succeeds, the result stays CanNotPlayMiniGame.
            var result = activeJackpot.ActiveMiniGames.Any() ? RestoringResult.Success : RestoringResult.ActiveMiniGameNotFound;
            foreach (var jackpotWheelId in activeJackpot.ActiveMiniGames)
            {
                var isSuccess =
                    await _commandFactory.Get<IAdventuresJackpotPlayMiniGameCommand>()
                        .Execute(controller, jackpotWheelId, priority, LaunchSource.Gameplay);
                
                // The token is checked only after each mini-game command returns. Returning here
                // skips ResetRestoring, so a later Execute still finds restoring needed.
                if (token.IsCancellationRequested)
                {
                    return RestoringResult.Cancelled;
                }
                if (!isSuccess)
                {
                    result = RestoringResult.CanNotPlayMiniGame;
                }
            }

            _prizePoolRepository.ResetRestoring();
            return result;
        }
    }
}
