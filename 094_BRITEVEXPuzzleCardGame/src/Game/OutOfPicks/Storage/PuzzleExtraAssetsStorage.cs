/*
 * Keeps one asset URL in memory. The setter replaces it, and the getter returns the latest value.
 */
namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Storage
{
    internal class PuzzleExtraAssetsStorage : IPuzzleExtraAssetsStorageMutable
    {
        private string _extraInfoBubbleUrl;

        public string GetAssetUrl() => _extraInfoBubbleUrl;

        public void SetAssetUrl(string assetUrl) => _extraInfoBubbleUrl = assetUrl;
    }
}
