/*
 * Level info from the level service and from update messages. Experience is text.
 */
namespace BRITEVEX.UserInfo.Api.Dto
{
    public class UserLevelInfoDto
    {
        public int level;
        public string experience;
        public UserProgressDto progress;
        public UserLevelRewardDto[] nextRewards; 
    }
}
