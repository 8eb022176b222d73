namespace BRITEVEX.ProgressiveJackpot.API.Model
{
    /// <summary>
    /// One jackpot of a progressive jackpot: its place, its prize in coins, and how many of its items the player
    /// has collected out of how many it needs.
    /// </summary>
    public class ProgressiveJackpotModel
    {
        public ProgressiveJackpotModel(int index, double coinsAmount, int currentItemsCount, int maxItemsCount)
        {
            Index = index;
            CoinsAmount = coinsAmount;
            CurrentItemsCount = currentItemsCount;
            MaxItemsCount = maxItemsCount;
        }

        public int Index { get; }

        public double CoinsAmount { get; }

        public int CurrentItemsCount { get; }

        public int MaxItemsCount { get; }
    }
}
