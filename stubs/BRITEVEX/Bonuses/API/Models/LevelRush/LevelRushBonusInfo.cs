// Stand-in for the framework's bonus info of a level rush reward (BRITEVEX.Bonuses.API.Models.LevelRush): the challenge
// whose success granted the bonus, as the bonus's bonusInfo carries it.
namespace BRITEVEX.Bonuses.API.Models.LevelRush
{
    public class LevelRushBonusInfo
    {
        public string levelUpChallengeId;
    }
}
