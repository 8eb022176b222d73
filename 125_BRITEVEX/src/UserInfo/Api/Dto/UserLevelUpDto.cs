/*
 * Level-up reply: updated level info, granted rewards and a share token.
 */
namespace BRITEVEX.UserInfo.Api.Dto
{
    public class UserLevelUpDto
    {
        public UserLevelInfoDto user;
        public UserLevelRewardDto[] levelUpRewards;
        public string shareToken;
    }
}
