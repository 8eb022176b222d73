/*
 * Keeps hidden-object state in memory: a hint count that changes only through SetHintsCount and is
 * read as a read-only reactive property, and an asset id that is written only through SetAssetId.
 */
namespace BRITEVEX.HiddenObject.Storage
{
    using SF.Common;

    public class HiddenObjectHintsStorage : IHiddenObjectHintsStorage
    {
        private readonly ReactiveProperty<int> _hintsCount = new ReactiveProperty<int>();
        
        public void SetHintsCount(int hintsCount)
        {
            _hintsCount.Set(hintsCount);
        }
        
        public IReadOnlyProperty<int> HintsCount => _hintsCount;
    }

    public class HiddenObjectInfoStorage : IHiddenObjectInfoStorage
    {
        public string AssetId { get; private set; }

        public void SetAssetId(string assetId)
        {
            AssetId = assetId;
        }
    }
}
