/*
 * Fixed view layout data for the mini-game. The getters return the same array instances each time,
 * so a caller that writes into them changes them for every reader.
 */
namespace BRITEVEX.DoubleMgap.Configs
{
    public class DoubleMiniGameAfterPurchaseViewConfig : IDoubleMiniGameAfterPurchaseViewConfig
    {
        private readonly int[] _multipliersOrder = { 4, 5, 6, 1, 2, 3 };
        /// <summary>
        /// Holds each index from 0 to 5 exactly once.
        /// </summary>
        private readonly int[] _itemsIndexes = { 1, 3, 2, 4, 0, 5};
        
        private readonly int[][] _reelsConfigurationWin =
        {
            new[] {1, 3, 6, 5, 4},
            new[] {2, 5, 6, 1, 4},
            new[] {4, 3, 6, 1, 4}
        };
        
        /// <summary>
        /// Holds the same rows as the win layout: three reels of five entries each.
        /// </summary>
        private readonly int[][] _reelsConfigurationDefault =
        {
            new[] {1, 3, 6, 5, 4},
            new[] {2, 5, 6, 1, 4},
            new[] {4, 3, 6, 1, 4}
        };

        public int[] MultipliersOrder => _multipliersOrder;
        public int[] ItemsIndexes => _itemsIndexes;
        public int[][] ReelsConfigurationWin => _reelsConfigurationWin;
        public int[][] ReelsConfigurationDefault => _reelsConfigurationDefault;
    }
}
