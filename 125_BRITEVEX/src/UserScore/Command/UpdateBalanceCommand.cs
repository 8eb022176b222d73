/*
 * Event-bus command that refreshes the balance from the server and replies with the resulting real
 * balance; the command parameter is ignored.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.UserScore.Service;

namespace BRITEVEX.UserScore.Command
{
    public class UpdateBalanceCommand : EventBusCommand<object>
    {
        private readonly IUserScoreService _userScoreService;

        public UpdateBalanceCommand(
            ResponseWithTopic responseWithTopic, 
            IEventBusService busService,
            IUserScoreService userScoreService) : base(responseWithTopic, busService)
        {
            _userScoreService = userScoreService;
        }

        protected override async Task ProcessCommand(object param)
        {
            await _userScoreService.UpdateScores();
            // Read after the await. When the fetch fails, UpdateScores leaves the balance
            // untouched, so the reply is the previous real balance.
            Result = _userScoreService.Balance.RealBalance;
        }
    }
}
