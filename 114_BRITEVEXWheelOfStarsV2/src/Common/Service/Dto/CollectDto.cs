/*
 * Collect response: a reward id plus a list of bonus entries, each pairing a SKU id with a bonus
 * id.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto
{
    public class CollectDto
    {
        public string rewardId;
        public CollectedBonusDto[] bonusIds;
    }

    public class CollectedBonusDto
    {
        public int skuId;
        public string bonusId;
    }
}
