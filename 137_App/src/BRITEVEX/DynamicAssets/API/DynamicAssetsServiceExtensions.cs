// The program's own shortcuts over IDynamicAssetsService that the features call: one pack id instead of an array, and
// an asset asked for by its kind (text and media URLs are strings, media is a stream, an object is read from JSON).
// The plural forms give the assets that could be had, by name; an asset missing from the pack is left out.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.DynamicAssets.API
{
    public static class DynamicAssetsServiceExtensions
    {
        public static Task UpdateAssetsCache(this IDynamicAssetsService service, string assetId) =>
            service.UpdateAssetsCache(new[] { assetId });

        /// <summary>The names of the assets of one asset pack.</summary>
        public static string[] GetAssetNames(this IDynamicAssetsService service, string assetId) =>
            service.GetAssetNames(new[] { assetId });

        public static Task UpdateAssetsCacheIfNeeded(this IDynamicAssetsService service, string assetId) =>
            service.UpdateAssetsCacheIfNeeded(new[] { assetId });

        public static Task<T> GetAssetWithCache<T>(this IDynamicAssetsService service, string assetId, string assetName, CancellationToken token = default(CancellationToken)) where T : class =>
            service.GetAssetWithCache<T>(new[] { assetId }, assetName, token);

        public static Task<string> GetTextAssetWithCache(this IDynamicAssetsService service, string assetId, string assetName, CancellationToken token = default(CancellationToken)) =>
            service.GetAssetWithCache<string>(new[] { assetId }, assetName, token);

        public static Task<string> GetTextAsset(this IDynamicAssetsService service, string assetId, string assetName, CancellationToken token = default(CancellationToken)) =>
            service.GetAsset<string>(new[] { assetId }, assetName, token);

        public static Task<string> GetMediaUrlAssetWithCache(this IDynamicAssetsService service, string assetId, string assetName, CancellationToken token = default(CancellationToken)) =>
            service.GetAssetWithCache<string>(new[] { assetId }, assetName, token);

        public static Task<string> GetMediaUrlAsset(this IDynamicAssetsService service, string assetId, string assetName, CancellationToken token = default(CancellationToken)) =>
            service.GetAsset<string>(new[] { assetId }, assetName, token);

        public static Task<Stream> GetMediaAssetWithCache(this IDynamicAssetsService service, string assetId, string assetName, CancellationToken token = default(CancellationToken)) =>
            service.GetAssetWithCache<Stream>(new[] { assetId }, assetName, token);

        public static Task<Stream> GetMediaAsset(this IDynamicAssetsService service, string assetId, string assetName, CancellationToken token = default(CancellationToken)) =>
            service.GetAsset<Stream>(new[] { assetId }, assetName, token);

        public static Task<T> GetObjectAssetWithCache<T>(this IDynamicAssetsService service, string assetId, string objectName, CancellationToken token = default(CancellationToken)) where T : class =>
            service.GetAssetWithCache<T>(new[] { assetId }, objectName, token);

        public static Task<T> GetObjectAsset<T>(this IDynamicAssetsService service, string assetId, string assetName, CancellationToken token = default(CancellationToken)) where T : class =>
            service.GetAsset<T>(new[] { assetId }, assetName, token);

        /// <summary>The text assets of the pack, cached; cacheEvenCanceled loads them to the cache even when the token is
        /// cancelled on the way (042's tournament assets), the caller checking its token after.</summary>
        public static Task<Dictionary<string, string>> GetTextAssetsWithCache(this IDynamicAssetsService service, string assetId, string[] assetNames, CancellationToken stopToken = default(CancellationToken), bool inParallel = false, bool cacheEvenCanceled = false) =>
            service.GetAssetsWithCache<string>(new[] { assetId }, assetNames, cacheEvenCanceled ? CancellationToken.None : stopToken, inParallel);

        /// <summary>The text assets of the pack whose names start with the template (a numbered series: dialogLine_1,
        /// dialogLine_2, ...), cached, by name.</summary>
        public static Task<Dictionary<string, string>> GetTextAssetsWithCacheByTemplateName(this IDynamicAssetsService service, string assetId, string nameTemplate, CancellationToken token = default(CancellationToken), bool inParallel = false) =>
            service.GetTextAssetsWithCache(assetId, service.GetAssetNames(assetId).Where(name => name.StartsWith(nameTemplate)).ToArray(), token, inParallel);

        public static Task<Dictionary<string, string>> GetTextAssets(this IDynamicAssetsService service, string assetId, string[] assetNames, CancellationToken token = default(CancellationToken)) =>
            GetAssets(assetNames, name => service.GetAsset<string>(new[] { assetId }, name, token), false);

        public static Task<Dictionary<string, string>> GetMediaUrlAssetsWithCache(this IDynamicAssetsService service, string assetId, string[] assetNames, CancellationToken token = default(CancellationToken), bool inParallel = false) =>
            service.GetAssetsWithCache<string>(new[] { assetId }, assetNames, token, inParallel);

        public static Task<Dictionary<string, Stream>> GetMediaAssetsWithCache(this IDynamicAssetsService service, string assetId, string[] assetNames, CancellationToken token = default(CancellationToken), bool inParallel = false) =>
            service.GetAssetsWithCache<Stream>(new[] { assetId }, assetNames, token, inParallel);

        /// <summary>The named assets of the packs as T; inParallel asks for them all at once, else one after another.</summary>
        public static Task<Dictionary<string, T>> GetAssetsWithCache<T>(this IDynamicAssetsService service, string[] assetIds, string[] assetNames, CancellationToken token = default(CancellationToken), bool inParallel = false) where T : class =>
            GetAssets(assetNames, name => service.GetAssetWithCache<T>(assetIds, name, token), inParallel);

        private static async Task<Dictionary<string, T>> GetAssets<T>(string[] assetNames, System.Func<string, Task<T>> get, bool inParallel) where T : class
        {
            var names = assetNames.Distinct().ToArray();
            var values = new T[names.Length];
            if (inParallel)
                values = await Task.WhenAll(names.Select(get));
            else
                for (var i = 0; i < names.Length; i++)
                    values[i] = await get(names[i]);

            var result = new Dictionary<string, T>();
            for (var i = 0; i < names.Length; i++)
                if (values[i] != null)
                    result[names[i]] = values[i];
            return result;
        }
    }
}
