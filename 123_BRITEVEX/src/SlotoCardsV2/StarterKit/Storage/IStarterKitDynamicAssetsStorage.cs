/*
 * Looks up an asset URL by asset id and asset name.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Storage
{
    internal interface IStarterKitDynamicAssetsStorage
    {
        string GetAssetUrl(string assetId, string assetName);
    }
}
