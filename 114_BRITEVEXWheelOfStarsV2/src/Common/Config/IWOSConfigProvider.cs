/*
 * Supplies the asset loading timeout and the asset id for a collection.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Config
{
    public interface IWOSConfigProvider
    {
        int AssetsLoadingTimeout { get; }
        string GetAssetId(int collectionId);
     }
}
