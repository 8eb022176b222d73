/*
 * Refreshes the balance from the server outside the event bus, returning UpdateScores' task so the
 * caller can await the refresh and observe its exceptions.
 */
using System.Threading.Tasks;
using BRITEVEX.UserScore.Service;

namespace BRITEVEX.UserScore.Command
{
    public class UpdateBalanceInSessionCommand
    {
        private readonly IUserScoreService _userScoreService;

        public UpdateBalanceInSessionCommand(IUserScoreService userScoreService)
        {
            _userScoreService = userScoreService;
        }

        public Task Execute()
        {
            return _userScoreService.UpdateScores();
        }
    }
}
