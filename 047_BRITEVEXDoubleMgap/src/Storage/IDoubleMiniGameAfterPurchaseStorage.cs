/*
 * Holds the reel win layout, multipliers and win multiplier; MaxMultiplier is read-only.
 */
namespace BRITEVEX.DoubleMgap.Storage
{
    public interface IDoubleMiniGameAfterPurchaseStorage
    {
        int[][] ReelsConfigurationWin { get; set; }
        double[] Multipliers { get; set; }
        double MaxMultiplier { get; }
        double WinMultiplier { get; set; }
    }
}
