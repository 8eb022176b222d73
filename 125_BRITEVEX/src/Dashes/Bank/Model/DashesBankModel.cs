/*
 * Immutable snapshot of the bank state, filled from a validated DTO by DashesBankModelBuilder.
 */
namespace BRITEVEX.Dashes.Bank.Model
{
    public class DashesBankModel
    {
        public readonly double Coins;
        public readonly double CoinsCap;
        public readonly double CoinsPerPoint;
        public readonly string RewardId;
        public readonly bool IsUnlocked;
        public readonly bool IsPurchased;

        /// <summary>
        /// Empty and Initial are separate default-built instances, both with zero coins, a null
        /// RewardId and false flags. They can be told apart only by reference, as
        /// DashesBankMainController does with Empty.
        /// </summary>
        public static DashesBankModel Empty = new DashesBankModel();
        
        public static DashesBankModel Initial = new DashesBankModel();

        public DashesBankModel()
        {
        }

        public DashesBankModel(bool isUnlocked, bool isPurchased, string rewardId, double coins, double coinsCap, double coinsPerPoint)
        {
            Coins = coins;
            CoinsCap = coinsCap;
            CoinsPerPoint = coinsPerPoint;
            RewardId = rewardId;
            IsUnlocked = isUnlocked;
            IsPurchased = isPurchased;
        }
    }
}
