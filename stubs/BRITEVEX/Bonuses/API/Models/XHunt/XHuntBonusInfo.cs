// Stand-in for the framework's bonus info of a hunt reward (BRITEVEX.Bonuses.API.Models.XHunt), as the bonus's
// bonusInfo carries it: the chase, the milestone's step and its track ("FREE" or "PASS").
namespace BRITEVEX.Bonuses.API.Models.XHunt
{
    public class XHuntBonusInfo
    {
        public string chaseId;
        public int step;
        public string type;
    }
}
