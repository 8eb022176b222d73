/*
 * Answers an event-bus request carrying a game id with that game's jackpot info from the
 * repository. The value can be null for games without a jackpot entry, as the eligibility
 * command's null check expects.
 */
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.Extensions;

namespace BRITEVEX.Jackpot.Command
{
    public class GetJackpotGameInfoCommand : EventBusCommand<int>
    {
        private readonly JackpotRepository _jackpotRepository;

        public GetJackpotGameInfoCommand(JackpotRepository jackpotRepository, ResponseWithTopic response, IEventBusService busService)
            : base(response, busService)
        {
            _jackpotRepository = jackpotRepository;
        }

        protected override Task ProcessCommand(int param)
        {
            Result = _jackpotRepository.Jackpots.GetJackpotGameInfo(param);
            // Nothing is awaited, so an already completed task is returned.
            return TaskUtils.CompletedTask;
        }
    }
}
