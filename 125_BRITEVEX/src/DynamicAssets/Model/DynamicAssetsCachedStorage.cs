/*
 * In-memory cache of asset packs keyed by pack id, including a null id. Every read and write takes
 * one lock, and Dispose swaps in an empty map, so the object stays usable afterwards. Lookups skip
 * ids that are missing or mapped to null, so callers get only real packs, in request order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Monosyne.Ext;

namespace BRITEVEX.DynamicAssets.Model
{
    [UsedImplicitly]
    public class DynamicAssetsCachedStorage : IDisposable
    {
        private readonly object _lockObject = new object();
        private DynamicAssetsSupportNullKeyDictionary _assetsCache = new DynamicAssetsSupportNullKeyDictionary();

        #region IDisposable implementation

        public void Dispose()
        {
            lock (_lockObject)
            {
                _assetsCache = new DynamicAssetsSupportNullKeyDictionary();
            }
        }

        #endregion

        public bool CheckIfCached(string[] assetsIds)
        {
            lock (_lockObject)
            {
                // An id stored with a null pack still counts as cached, so a pack known to be
                // absent is not reported as needing a load. An empty id array returns true.
                return assetsIds.All(id => _assetsCache.ContainsKey(id));
            }
        }

        public string[] GetNonCached(string[] assetsIds)
        {
            lock (_lockObject)
            {
                return assetsIds.Where(id => !_assetsCache.ContainsKey(id)).ToArray();
            }
        }

        public DynamicAssetsPackModel[] Get(string[] assetsIds)
        {
            lock (_lockObject)
            {
                return assetsIds.Select(id => _assetsCache.GetWithDefault(id)).Where(model => model != null).ToArray();
            }
        }

        public string[] GetAssetNames(string[] assetsIds)
        {
            var models = Get(assetsIds);
            lock (_lockObject)
            {
                var result = new List<string>();
                foreach (var model in models)
                {
                    // Names are concatenated pack by pack in the order of assetsIds, and
                    // duplicates across packs are kept.
                    result.AddRange(model.GetAssetNames());
                }
                return result.ToArray();
            }
        }

        public DynamicAssetItemModelBase GetByName(string[] assetsIds, string name)
        {
            var models = Get(assetsIds);

			lock (_lockObject)
			{
				// The first pack in id order that holds an item with this name wins; the result is
				// null if no pack does.
				return models.Select(packModel => packModel.GetAssetByName(name)).FirstOrDefault(models1 => models1 != null);
			}
        }

        public void Store(Dictionary<string, DynamicAssetsPackModel> assetModels)
        {
            lock (_lockObject)
            {
                foreach (var pair in assetModels)
                {
                    // A null value is kept as a marker that the id is known but has no pack. A
                    // non-null pack is stored only when its own Id matches the key, and mismatched
                    // entries are dropped without notice.
                    if (pair.Value == null || pair.Key == pair.Value.Id)
                    {
                        _assetsCache[pair.Key] = pair.Value;
                    }
                }
            }
        }

		public void Store(DynamicAssetsPackModel[] assetModels)
		{
			lock (_lockObject)
			{
				foreach (var assetModel in assetModels)
				{
					// A later model with the same Id replaces an earlier one.
					_assetsCache[assetModel.Id] = assetModel;
				}
			}
		}
    }
}
