/*
 * Immutable result of the store bonus request, holding seconds to the next bonus, the coin reward
 * and whether the bonus is on cooldown.
 */
namespace BRITEVEX.SlotoStore.Service.StoreBonus.Model
{
    public class SlotoStoreStoreBonusModel
    {
        public readonly double TimeToNextBonusSec;
        public readonly double CoinRewardAmount;
        public readonly bool IsBonusOnCooldown;

        public SlotoStoreStoreBonusModel(double timeToNextBonusSec,
            double coinRewardAmount,
            bool isBonusOnCooldown)
        {
            CoinRewardAmount = coinRewardAmount;
            IsBonusOnCooldown = isBonusOnCooldown;
            TimeToNextBonusSec = timeToNextBonusSec;
        }

        /// <summary>
        /// Returned by the builder for an empty bonus and by the service on cancellation;
        /// double.MinValue sets both numbers apart from a real zero.
        /// </summary>
        public static readonly SlotoStoreStoreBonusModel Empty = new SlotoStoreStoreBonusModel(
            double.MinValue,
            double.MinValue,
            false);
    }
}
