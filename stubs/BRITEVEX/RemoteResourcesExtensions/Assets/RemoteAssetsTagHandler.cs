// Stand-in for the framework's remote assets tag handler (BRITEVEX.RemoteResourcesExtensions.Assets.RemoteAssetsTagHandler): a
// tag's subscribers are called when the remote assets handler has the tag's assets ready (a failed download calls none),
// each once, unless it unsubscribed or its token was cancelled by then.
using System;
using System.Collections.Generic;
using System.Threading;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.RemoteResourcesExtensions.Assets
{
    public class RemoteAssetsTagHandler : IRemoteAssetsTagHandler
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly Dictionary<string, Tag> _tags = new Dictionary<string, Tag>();

        public RemoteAssetsTagHandler(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        public IRemoteAssetsTag WithTag(string tag)
        {
            lock (_tags)
            {
                if (!_tags.TryGetValue(tag ?? string.Empty, out var assets))
                    _tags[tag ?? string.Empty] = assets = new Tag(_assetsHandler, tag);
                return assets;
            }
        }

        private sealed class Tag : IRemoteAssetsTag
        {
            private readonly IRemoteAssetsHandler _assetsHandler;
            private readonly string _tag;
            private readonly List<Action> _subscribers = new List<Action>();

            public Tag(IRemoteAssetsHandler assetsHandler, string tag)
            {
                _assetsHandler = assetsHandler;
                _tag = tag;
            }

            public async void SubscribeWithCancellation(Action onReady, CancellationToken cancellationToken)
            {
                lock (_subscribers)
                    _subscribers.Add(onReady);
                var ready = await _assetsHandler.WaitWithCancellation(_tag, cancellationToken);
                lock (_subscribers)
                {
                    if (!_subscribers.Remove(onReady) || !ready || cancellationToken.IsCancellationRequested)
                        return;
                }
                onReady();
            }

            public void Unsubscribe(Action onReady)
            {
                lock (_subscribers)
                    _subscribers.Remove(onReady);
            }
        }
    }

    public class RemoteAssetsTagHandlerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RemoteAssetsTagHandler>().As<IRemoteAssetsTagHandler>().SingleInstance();
        }
    }
}
