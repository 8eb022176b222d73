/*
 * Plain mutable reward fields for a story: Slotocard values with a SlotoCardType, and a coin
 * amount.
 */
namespace BRITEVEX.HiddenObject.Model
{
    using BRITEVEX.SlotoCards.API.Model;

    public class HiddenObjectStoryRewardModel
    {
        public int SlotocardWithMaxRarity;
        public long SlotocardsReward;
        public int SlotocardsRarity;
        public SlotoCardType SlotocardsType;
        
        public long CoinsReward;
    }
}
