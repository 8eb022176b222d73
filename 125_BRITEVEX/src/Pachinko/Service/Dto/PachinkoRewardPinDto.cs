/*
 * A reward pin: id, type, current and required hit counts, and its rewards.
 */
namespace BRITEVEX.Pachinko.Service.Dto
{
    public class PachinkoRewardPinDto
    {
        public int id;
        public string type;
        public int hits;
        public int requiredHits;
        public PachinkoRewardsDto[] rewards;
    }
}
