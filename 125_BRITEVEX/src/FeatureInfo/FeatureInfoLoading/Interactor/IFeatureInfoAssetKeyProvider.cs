/*
 * Supplies asset tags and asset keys; one tag overload takes a feature info id and the other takes
 * none.
 */
namespace BRITEVEX.FeatureInfo.FeatureInfoLoading.Interactor {
    public interface IFeatureInfoAssetKeyProvider {
        string GetAssetTag();
        string GetAssetKey(string featureInfoId);
        string GetAssetTag(string featureInfoId);
    }
}
