/*
 * Answers every balance request at once, with no network call, with a fixed balance of
 * 1,000,000,000,000 coins.
 */
using System.Threading.Tasks;
using BRITEVEX.UserScore.Api.Dto;

namespace BRITEVEX.UserScore.Api
{
    public class UserScoreGameModeApi : IUserScoreApi
    {
        public Task<UserBalanceInfoDto> GetUserBalance()
        {
            return Task.FromResult(new UserBalanceInfoDto() {coins = 1000000000000});
        }
    }
}
