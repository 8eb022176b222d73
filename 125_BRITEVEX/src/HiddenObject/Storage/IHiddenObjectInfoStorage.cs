/*
 * Stores an asset id, set through SetAssetId and read through AssetId.
 */
namespace BRITEVEX.HiddenObject.Storage {
    public interface IHiddenObjectInfoStorage {
        string AssetId { get; }
        void SetAssetId(string assetId);
    }
}
