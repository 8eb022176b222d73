/*
 * Payload of a success message: the challenge id and the rewards it granted.
 */
namespace BRITEVEX.LevelRush.Service.Dto
{
    public class LevelRushSuccessDto
    {
        public string levelUpChallengeId;
        public LevelRushRewardsDto[] rewards;
    }
}
