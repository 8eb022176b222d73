using Monosyne.Scene.V3;

namespace BRITEVEX.CoinsFlyAnimation.Api.Settings
{
    /// <summary>
    /// A fixed coin (or SlotoBucks) fly animation ("BRITEVEX.Arena:Coins"/"StartCoinsAnimation",
    /// "StartSlotoBucksAnimation"): the node it plays in, the amount the balance grows by, and the balance to end on
    /// (for coins; 0 ends on the real balance plus the amount) or to start from (for SlotoBucks).
    /// </summary>
    public class CoinsFlyFixedAnimationParameters
    {
        public ContainerNode CoinsAnimationContainer { get; }
        public double CoinsDecreaseDelta { get; }
        public double CoinsRealBalance { get; }

        public CoinsFlyFixedAnimationParameters(ContainerNode coinsAnimationContainer, double coinsDecreaseDelta, double coinsRealBalance = 0)
        {
            CoinsAnimationContainer = coinsAnimationContainer;
            CoinsDecreaseDelta = coinsDecreaseDelta;
            CoinsRealBalance = coinsRealBalance;
        }
    }
}
