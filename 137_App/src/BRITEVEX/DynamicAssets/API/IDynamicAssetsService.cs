// The program's own contract of 125's DynamicAssetsService: asset packs fetched by id, cached, and served by name as the
// type asked for (text, JSON object, stream or URL).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.DynamicAssets.API
{
    public interface IDynamicAssetsService : IDisposable
    {
        Task UpdateAssetsCache(string[] assetsIds);

        Task UpdateAssetsCacheIfNeeded(string[] assetsIds);

        Task<DynamicAssetsType> GetAssetType(string[] assetsId, string assetName);

        Task<T> GetAsset<T>(string[] assetsIds, string assetName, CancellationToken token = default(CancellationToken)) where T : class;

        Task<T> GetAssetWithCache<T>(string[] assetsIds, string assetName, CancellationToken token = default(CancellationToken)) where T : class;

        bool CheckIfCached(string[] assetsIds);

        string[] GetAssetNames(string[] assetIds);
    }
}
