/*
 * Rejects a start-game response by throwing ApiResponseException when the first smart total-bets
 * entry from the AVAILABLE_TOTAL_BETS config triggers has no available bets after conversion to
 * double, sorting and removing duplicates.
 */
namespace BRITEVEX.Machines.Networking.API.StartGameValidator
{
    using ApiCommunication.Exceptions;
    using Linq.Extras;
    using BRITEVEX.Machines.Networking.Model;
    using System.Linq;

    public class StartGameTotalBetsValidator : IStartGameValidator
    {
        public void ValidateStartGame(StartGameResponseEx startGameResponseEx)
        {
            if (startGameResponseEx.ConfigTriggers.ByTriggerType("AVAILABLE_TOTAL_BETS").GetSmartTotalBets().First().availableTotalBets.Select(tb => (double)tb).OrderBy(tb => tb).Distinct().ToList().IsNullOrEmpty())
            {
                throw new ApiResponseException("TotalBetsConfig of start game response has no availableTotalBets list!");
            }
        }
    }
}
