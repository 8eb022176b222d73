/*
 * Reports whether one specific jackpot id is live for a game. The game's jackpot info must mark it
 * as a jackpot game, its jackpot id must equal the requested one, and the feature settings must
 * enable the jackpot for that game.
 */
using EventBus;
using EventBus.Extensions.Commands;
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Feature;

namespace BRITEVEX.Jackpot.Command
{
    public class JackpotEnabledForGameCommand : EventBusCommand<JackpotEnabledForGameCommandParam>
    {
        private readonly JackpotRepository _jackpotRepository;

        public JackpotEnabledForGameCommand(JackpotRepository jackpotRepository, ResponseWithTopic response, IEventBusService busService) : base(response, busService)
        {
            _jackpotRepository = jackpotRepository;
        }

        protected override Task ProcessCommand(JackpotEnabledForGameCommandParam param)
        {
            var jackpotGame = _jackpotRepository.Jackpots.GetJackpotGameInfo(param.gameId);
            // The && chain stops at the first false. For example, a game on jackpot 7 asked about
            // jackpot 8 returns false before the feature check runs.
            Result = jackpotGame.IsGameWithJackpot() &&
                     jackpotGame.Jackpot.Id == param.jackpotId && 
                     jackpotGame.IsJackpotEnabledForGame(_jackpotRepository.Feature);
            
            return TaskUtils.CompletedTask;
        }
    }
}
