using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.UserInfo.Api.Dto;

namespace BRITEVEX.UserInfo.Model
{

    /// <summary>
    /// Builder of user info contract
    /// </summary>
    public interface IUserInfoModelBuilder
    {
        /// <summary>
        /// Build user info contract
        /// </summary>
        /// <param name="dto">User level info DTO</param>
        /// <returns>User info</returns>
        UserInfoModel Build(UserLevelInfoDto dto, string reward = null);

        /// <summary>
        /// Build reward contract
        /// </summary>
        /// <param name="dto">Level up DTO</param>
        /// <returns>Reward</returns>
        LevelUpRewards BuildRewards(UserLevelUpDto dto);
    }
}
