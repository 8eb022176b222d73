/*
 * Reward data with package id, trigger type, card rareness and card type name.
 */
namespace BRITEVEX.Pachinko.Service.Dto.Rewards
{
    public class PachinkoCardsRewardDataDto : PachinkoRewardDataDto
    {
        public long packageId;
        public string triggerType;
        public int cardRareness;
        public string cardTypeName;
    }
}
