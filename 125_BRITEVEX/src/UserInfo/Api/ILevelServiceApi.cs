using System.Threading.Tasks;
using BRITEVEX.UserInfo.Api.Dto;

namespace BRITEVEX.UserInfo.Api
{

    /// <summary>
    /// Service API to obtain player's level.
    /// </summary>
    public interface ILevelServiceApi
    {
        /// <summary>
        /// Asynchronously retrieves user info.
        /// </summary>
        /// <returns>User info.</returns>
        Task<UserLevelInfoDto> GetUserLevelInfo();

        /// <summary>
        /// Asks the service to level the player up to the given level and returns the level-up
        /// result.
        /// </summary>
        Task<UserLevelUpDto> DoLevelUp(int level);
    }
}
