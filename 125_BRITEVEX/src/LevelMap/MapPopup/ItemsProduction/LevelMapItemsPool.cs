/*
 * Keeps one asynchronous object pool of map items per level type, each backed by the factory bound
 * for that type. Take and GiveBack look up the pool by type, and Bind must run once for a type
 * before items of that type can be taken. Dispose disposes every pool and forgets all bindings.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.Util;

namespace BRITEVEX.LevelMap.MapPopup.ItemsProduction
{
    public class LevelMapItemsPool : IDisposable
    {
        private readonly Dictionary<LevelMapLevelType, ObjectPoolAsync<ILevelMapItem>> _poolsMap;

        public LevelMapItemsPool()
        {
            _poolsMap = new Dictionary<LevelMapLevelType, ObjectPoolAsync<ILevelMapItem>>();
        }

        public void Bind(LevelMapLevelType modelType, Func<CancellationToken, Task<ILevelMapItem>> factory)
        {
            var pool = new ObjectPoolAsync<ILevelMapItem>(factory);
            // Dictionary.Add throws if the same type is bound a second time.
            _poolsMap.Add(modelType, pool);
        }

        public Task<ILevelMapItem> Take(LevelMapLevelType modelType, CancellationToken token)
        {
            ObjectPoolAsync<ILevelMapItem> pool;

            if (_poolsMap.TryGetValue(modelType, out pool))
            {
                return pool.TakeOne(token);
            }

            // A type with no bound pool yields a completed task holding null rather than an error,
            // so callers must check for null.
            return Task.FromResult((ILevelMapItem) null);
        }

        public void GiveBack(LevelMapLevelType modelType, ILevelMapItem item)
        {
            ObjectPoolAsync<ILevelMapItem> pool;

            if (_poolsMap.TryGetValue(modelType, out pool))
            {
                // An item of an unbound type is dropped here, neither pooled nor disposed.
                pool.Return(item);
            }
        }

        public void Dispose()
        {
            foreach (var pool in _poolsMap.Values)
            {
                pool.Dispose();
            }

            _poolsMap.Clear();
        }
    }
}
