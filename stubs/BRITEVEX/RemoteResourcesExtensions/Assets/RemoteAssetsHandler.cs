// Stand-in for the framework's remote assets handler (BRITEVEX.RemoteResourcesExtensions.Assets.RemoteAssetsHandler):
// there is no remote download here (the scenes a feature loads are placeholders in the content), so a tag's assets are
// ready as soon as they are requested; a wait for a tag not requested yet goes on until it is. A tag whose download
// fails (FailDownload, as a lost connection makes it) gives false instead.
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.RemoteResourcesExtensions.Assets
{
    public class RemoteAssetsHandler : IRemoteAssetsHandler
    {
        private readonly ConcurrentDictionary<string, TaskCompletionSource<bool>> _tags =
            new ConcurrentDictionary<string, TaskCompletionSource<bool>>();

        public void RequestResources(string tag)
        {
            Ready(tag).TrySetResult(true);
        }

        public Task<bool> Wait(string tag) => Ready(tag).Task;

        public int DefaultDownloadTimeout => 60;

        public bool IsAssetsAvailable(string tag)
        {
            var ready = Ready(tag).Task;
            return ready.IsCompleted && ready.Result;
        }

        /// <summary>The tag's download fails (as a lost connection makes it): waiting for the tag gives false.</summary>
        public void FailDownload(string tag)
        {
            Ready(tag).TrySetResult(false);
        }

        public async Task<bool> WaitWithCancellation(string tag, CancellationToken cancellationToken)
        {
            var cancelled = new TaskCompletionSource<bool>();
            using (cancellationToken.Register(() => cancelled.TrySetResult(false)))
                return await await Task.WhenAny(Wait(tag), cancelled.Task);
        }

        public async Task<bool> WaitWithCancellationWithTimeout(string tag, CancellationToken cancellationToken, int timeoutSeconds)
        {
            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                timeout.CancelAfter(System.TimeSpan.FromSeconds(timeoutSeconds));
                return await WaitWithCancellation(tag, timeout.Token);
            }
        }

        public async Task<bool> WaitWithOverlay(string tag, CancellationToken cancellationToken, SF.Common.UI.IViewContext viewContext,
            SF.Common.View.IOverlayFactory overlayFactory)
        {
            using (overlayFactory.Show(viewContext))
                return await WaitWithCancellation(tag, cancellationToken);
        }

        public Task<bool> RequestAndWait(string tag, CancellationToken cancellationToken)
        {
            RequestResources(tag);
            return WaitWithCancellation(tag, cancellationToken);
        }

        public async Task<bool> RequestAndWait(string tag, CancellationToken cancellationToken, int timeoutSeconds)
        {
            using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            {
                timeout.CancelAfter(System.TimeSpan.FromSeconds(timeoutSeconds));
                return await RequestAndWait(tag, timeout.Token);
            }
        }

        public async Task<bool> RequestAndWait(string tag, CancellationToken cancellationToken, SF.Common.UI.IViewContext viewContext,
            SF.Common.View.IOverlayFactory overlayFactory)
        {
            using (overlayFactory.Show(viewContext))
                return await RequestAndWait(tag, cancellationToken);
        }

        /// <summary>As with the overlay, given up (false) after the timeout.</summary>
        public async Task<bool> RequestAndWait(string tag, CancellationToken cancellationToken, SF.Common.UI.IViewContext viewContext,
            SF.Common.View.IOverlayFactory overlayFactory, int timeoutSeconds)
        {
            using (overlayFactory.Show(viewContext))
                return await RequestAndWait(tag, cancellationToken, timeoutSeconds);
        }

        private TaskCompletionSource<bool> Ready(string tag) =>
            _tags.GetOrAdd(tag ?? string.Empty, _ => new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously));
    }

    public class RemoteAssetsHandlerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RemoteAssetsHandler>().As<IRemoteAssetsHandler>().SingleInstance();
            builder.RegisterType<Cache.RemoteAssetsCachingService>().As<Cache.IRemoteAssetsCachingService>();
        }
    }
}
