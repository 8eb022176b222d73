// Stand-in for the framework's remote assets caching service (BRITEVEX.RemoteResourcesExtensions.Assets.Cache): when a
// bus event comes (a plain one), a tag's remote assets are requested (after a delay, when given) or an action is run;
// disposing it ends its subscriptions and the delays under way.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.RemoteResourcesExtensions.Assets.Cache
{
    public interface IRemoteAssetsCachingService
    {
        IRemoteAssetsCachingService CacheOnEvent(string topic, string eventName, string tag);

        IRemoteAssetsCachingService CacheOnEvent(string topic, string eventName, Action cache);

        IRemoteAssetsCachingService CacheOnEventWithDelay(string topic, string eventName, string tag, int delayMs);
    }

    public class RemoteAssetsCachingService : IRemoteAssetsCachingService, IDisposable
    {
        private readonly IEventBusSubscriber _eventBus;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private readonly CancellationTokenSource _disposed = new CancellationTokenSource();

        public RemoteAssetsCachingService(IEventBusSubscriber eventBus, IRemoteAssetsHandler assetsHandler)
        {
            _eventBus = eventBus;
            _assetsHandler = assetsHandler;
        }

        public IRemoteAssetsCachingService CacheOnEvent(string topic, string eventName, string tag) =>
            CacheOnEvent(topic, eventName, () => _assetsHandler.RequestResources(tag));

        public IRemoteAssetsCachingService CacheOnEvent(string topic, string eventName, Action cache)
        {
            _subscriptions.Add(_eventBus.SubscribeSimple(topic, eventName, cache));
            return this;
        }

        public IRemoteAssetsCachingService CacheOnEventWithDelay(string topic, string eventName, string tag, int delayMs) =>
            CacheOnEvent(topic, eventName, () => RequestLater(tag, delayMs));

        private async void RequestLater(string tag, int delayMs)
        {
            try
            {
                await Task.Delay(delayMs, _disposed.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            _assetsHandler.RequestResources(tag);
        }

        public void Dispose()
        {
            _disposed.Cancel();
            _subscriptions.ForEach(subscription => subscription.Dispose());
            _subscriptions.Clear();
        }
    }
}
