using System.Threading.Tasks;
using BRITEVEX.UserScore.Api.Dto;

namespace BRITEVEX.UserScore.Api
{

    /// <summary>
    /// Service API to obtain balance.
    /// </summary>
    public interface IUserScoreApi
    {
        /// <summary>
        /// Asynchronously retrieves user balance.
        /// </summary>
        /// <returns>User balance.</returns>
        Task<UserBalanceInfoDto> GetUserBalance();
    }
}
