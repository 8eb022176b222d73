/*
 * Progress to the next level: percent done and remaining XP as text.
 */
namespace BRITEVEX.UserInfo.Api.Dto
{
    public class UserProgressDto
    {
        public int percent;
        public string xpLeft; 
    }
}
