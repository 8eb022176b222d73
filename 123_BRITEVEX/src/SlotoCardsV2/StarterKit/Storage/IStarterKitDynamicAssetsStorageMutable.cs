/*
 * Adds storing one URL under an asset id and asset name.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Storage
{
    internal interface IStarterKitDynamicAssetsStorageMutable : IStarterKitDynamicAssetsStorage
    {
        void SetAssetUrl(string assetId, string assetName, string url);
    }
}
