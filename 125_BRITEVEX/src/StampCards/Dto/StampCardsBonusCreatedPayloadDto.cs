/*
 * Stamp details of a created bonus; unlike the reward payload, stampTypes here is a single string,
 * not an array.
 */
namespace BRITEVEX.StampCards.Dto
{
    public class StampCardsBonusCreatedPayloadDto
    {
        public int previousStampsAmount;
        public int grantedStampsAmount;
        public int targetStampsAmount;
        public double bonusMultiplier;
        public string stampTypes;
        public double baseReward;
    }
}
