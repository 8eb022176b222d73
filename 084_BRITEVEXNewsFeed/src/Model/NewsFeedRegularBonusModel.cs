/*
 * Bonus feed item with an id and coin amount. It is collectible only while both AllMessagesSeen
 * and BonusAvailable are true. It starts available unless built on cooldown and always reports
 * priority -1.
 */
namespace BRITEVEX.NewsFeed.Model
{
    public class NewsFeedRegularBonusModel : NewsFeedItemModelBase
    {
        public readonly string BonusId;
        public readonly double CoinsAmount;


        public bool AllMessagesSeen;
        public bool BonusAvailable;

        public bool BonusCollectible => AllMessagesSeen && BonusAvailable;

        public NewsFeedRegularBonusModel(int id, string bonusId, double coinsAmount, bool onCooldown) : base(id)
        {
            BonusId = bonusId;
            CoinsAmount = coinsAmount;
            BonusAvailable = !onCooldown;
        }

        public override int Priority => -1;
    }
}
