// Stand-in for the framework's bonus info of a level rush rally reward (BRITEVEX.Bonuses.API.Models.LevelRushRally): the
// rally challenge whose success granted the bonus, as the bonus's bonusInfo carries it.
namespace BRITEVEX.Bonuses.API.Models.LevelRushRally
{
    public class LevelRushRallyBonusInfo
    {
        public string levelRushRallyChallengeId;
    }
}
