/*
 * Hands out map item views and scroll containers, reusing both through pools. Items come from a
 * per-type async pool that LevelMapItemsFactory fills. RequestItemView passes requests through an
 * async executions queue and hands results to a callback, while Take can be awaited directly.
 * Failures in item creation are reported through the Exception event instead of being thrown, and
 * containers come from a separate synchronous pool.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.Util;

namespace BRITEVEX.LevelMap.MapPopup.ItemsProduction
{
    public class LevelMapItemsRepository: ILevelMapItemsRepository, IDisposable
    {
        private const int MAX_CONTAINERS_COUNT = 10;

        /// <summary>
        /// Starting with an empty delegate lets the event be raised without a null check, even when
        /// nothing is subscribed.
        /// </summary>
        public event Action < Exception > Exception = delegate { };
        
        private readonly LevelMapItemsFactory                          _itemsFactory;
        private readonly LevelMapItemsPool                             _itemsPool;
        private readonly Core.Utils.ObjectPool < ILevelMapScrollContainer > _containersPool;
        private readonly AsyncExecutionsQueue < ILevelMapItem >             _executionsQueue;

        public LevelMapItemsRepository(LevelMapItemsFactory itemsFactory)
        {
            _itemsFactory = itemsFactory;
            _itemsPool = new LevelMapItemsPool();
            _containersPool = new Core.Utils.ObjectPool < ILevelMapScrollContainer >(itemsFactory.CreateContainer, MAX_CONTAINERS_COUNT);
            _executionsQueue = new AsyncExecutionsQueue < ILevelMapItem >();

            // Binding runs in the constructor, so every level type except Unknown has a pool
            // before the first Take.
            BindTypes();
        }

        private void BindTypes()
        {
            var values    = Enum.GetValues(typeof(LevelMapLevelType));

            foreach (LevelMapLevelType itemType in values)
            {
                if (itemType == LevelMapLevelType.Unknown)
                {
                    continue;
                }

                // Since C# 5 the foreach variable is scoped per iteration, so each lambda creates
                // items of its own type.
                _itemsPool.Bind(itemType, ct => _itemsFactory.CreateScrollItem(itemType, ct));
            }
        }

        public void RequestItemView(LevelMapLevelType itemType, Action<ILevelMapItem> callback, CancellationToken token)
        {
            _executionsQueue.ExecuteAndSubscribe(t => Take(itemType, t), callback, token);
        }

        public async Task < ILevelMapItem > Take(LevelMapLevelType itemType, CancellationToken token)
        {
            ILevelMapItem item = null;

            try
            {
                item = await _itemsPool.Take(itemType, token);
            }
            catch (Exception e)
            {
                // The exception is reported and swallowed, so a failed or cancelled creation makes
                // Take return null.
                Exception(e);
            }

            // An item that arrives after cancellation is disposed instead of being pooled, and
            // null is returned in its place.
            if (token.IsCancellationRequested && item != null)
            {
                item.Dispose();

                return null;
            }

            // This is also null for an unbound type, because the pool lookup then yields null.
            return item;
        }

        public void GiveBack(LevelMapLevelType modelType, ILevelMapItem item)
        {
            _itemsPool.GiveBack(modelType, item);
        }

        public ILevelMapScrollContainer TakeContainer()
        {
            return _containersPool.TakeOne();
        }

        public void GiveBackContainer(ILevelMapScrollContainer containerNode)
        {
            _containersPool.Return(containerNode);
        }

        public void Dispose()
        {
            _itemsPool.Dispose();
            _containersPool.Dispose();
        }
    }
}
