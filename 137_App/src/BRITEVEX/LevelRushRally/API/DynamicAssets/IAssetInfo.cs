using System;

namespace BRITEVEX.LevelRushRally.API.DynamicAssets
{
    /// <summary>
    /// A downloaded asset of the rally (a milestone's icon): its name and what it was read into.
    /// </summary>
    public interface IAssetInfo : IDisposable
    {
        string AssetName { get; }

        object RawAsset { get; }
    }
}
