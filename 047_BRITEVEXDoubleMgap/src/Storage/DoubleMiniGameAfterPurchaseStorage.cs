/*
 * A mutable holder for reel configurations, multipliers and the win multiplier. MaxMultiplier
 * throws when Multipliers is null or empty.
 */
using System.Linq;

namespace BRITEVEX.DoubleMgap.Storage
{
    public class DoubleMiniGameAfterPurchaseStorage : IDoubleMiniGameAfterPurchaseStorage
    {
        public int[][] ReelsConfigurationWin { get; set; }

        public double[] Multipliers { get; set; }

        public double MaxMultiplier => Multipliers.Max();

        public double WinMultiplier { get; set; }
    }
}
