namespace BRITEVEX.ProgressiveJackpot.API.Model
{
    /// <summary>
    /// One jackpot of a progressive jackpot: its place, its prize in coins, and how many of its items the player
    /// has collected out of how many it needs.
    /// </summary>
    public class ProgressiveJackpotModel
    {
        public static readonly ProgressiveJackpotModel Empty = new ProgressiveJackpotModel(-1, 0, 0, 0);

        public ProgressiveJackpotModel(int index, double coinsAmount, int currentItemsCount, int maxItemsCount)
        {
            Index = index;
            CoinsAmount = coinsAmount;
            CurrentItemsCount = currentItemsCount;
            MaxItemsCount = maxItemsCount;
        }

        public int Index { get; }

        public double CoinsAmount { get; private set; }

        public int CurrentItemsCount { get; private set; }

        public int MaxItemsCount { get; }

        /// <summary>The prize grown to the amount given (as a board shows it after a pick).</summary>
        public void UpdateCoinsAmount(double coinsAmount) => CoinsAmount = coinsAmount;

        /// <summary>One more of its items collected.</summary>
        public void CollectItem() => CurrentItemsCount++;
    }
}
