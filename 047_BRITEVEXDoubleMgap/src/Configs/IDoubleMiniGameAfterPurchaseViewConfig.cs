/*
 * Read-only view layout arrays: multiplier order, item indexes, and win and default reel layouts.
 */
namespace BRITEVEX.DoubleMgap.Configs
{
    public interface IDoubleMiniGameAfterPurchaseViewConfig
    {
        int[] MultipliersOrder { get; }
        int[] ItemsIndexes { get; }
        int[][] ReelsConfigurationWin { get; }
        int[][] ReelsConfigurationDefault { get; }
    }
}
