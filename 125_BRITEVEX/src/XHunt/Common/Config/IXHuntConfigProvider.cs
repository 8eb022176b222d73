/*
 * Maps hunt ids and trigger keys to asset ids and a tutorial type, and gives an asset loading
 * timeout and the offer asset id.
 */
namespace BRITEVEX.XHunt.Common.Config
{
    public interface IXHuntConfigProvider
    {
        int AssetsLoadingTimeout { get; }

        string GetAssetId(string huntId);
        string GetMiscAssetId(string huntId);
        string GetOfferAssetId();
        string GetTriggersAssetId(string triggerKey);
        string GetTriggersInnerCircleAssetId(string huntId);
        string GetTutorialType(string huntId);
        string GetSkuIconsAssetId(string huntId);
    }
}
