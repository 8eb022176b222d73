/*
 * Read-only access to an asset URL string, plus a mutable sub-interface that adds a setter for the
 * same URL.
 */
namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Storage
{
    internal interface IPuzzleExtraAssetsStorage
    {
        string GetAssetUrl();
    }

    internal interface IPuzzleExtraAssetsStorageMutable : IPuzzleExtraAssetsStorage
    {
        void SetAssetUrl(string assetUrl);
    }
}
