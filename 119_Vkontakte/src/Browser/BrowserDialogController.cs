/*
 * Shows a browser dialog for one URL and exposes its outcome as a task. Show creates the dialog
 * through the platform services with the configured timeout and retry message, sizes it,
 * subscribes to its events and returns the task. Navigations reach OnUrlNavigated, where
 * subclasses call SetResult or SetException, while a failed navigation or the user closing the
 * dialog faults the task. Every completion uses a TrySet call, so only the first one counts.
 * Dispose detaches the handlers, closes the view and cancels the task if it is still pending.
 */
namespace Vkontakte.Browser
{
    using System;
    using System.Threading.Tasks;
    using global::Browser.Ng;
    using global::Browser.Ng.Dialogs;
    using Vkontakte.Api;
    using Vkontakte.Exceptions;
    using XLog;

    internal abstract class BrowserDialogController<T> : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BrowserDialogController");

        private readonly IBrowserPlatformServices _browserProvider;
        private readonly IViewSettings _viewSettings;
        /// <summary>
        /// Completed at most once, by whichever of result, exception, close, navigation failure or
        /// Dispose comes first; later attempts are ignored.
        /// </summary>
        private readonly TaskCompletionSource<T> _taskCompletionSource = new TaskCompletionSource<T>();

        /// <summary>
        /// Null until Show runs; it serves as the guard against a second Show and tells Dispose
        /// whether there is a view to tear down.
        /// </summary>
        private IBrowserDialog _view;

        protected BrowserDialogController(IBrowserPlatformServices browserProvider, IViewSettings viewSettings)
        {
            _browserProvider = browserProvider;
            _viewSettings = viewSettings;
        }

        public void Dispose()
        {
            // Dispose before Show does nothing; because _view is never reset, Show after Dispose
            // throws.
            if (_view == null)
            {
                return;
            }

            // With the handlers removed before Close, a Closed event raised by closing, if any, no
            // longer reaches OnClosed, so a pending task ends cancelled instead of user-cancelled.
            UnsubscribeFromView(_view);
            _view.Close();
            _taskCompletionSource.TrySetCanceled();
        }

        public virtual Task<T> Show(string openUrl)
        {
            Log.Trace($"Request browser controller to show url {openUrl}.");

            if (_view != null)
            {
                Log.Error("Same browser controller has been opened twice.");
                throw new InvalidOperationException("Same browser control cannot be opened twice.");
            }

            _view = _browserProvider.CreateBrowserDialog(openUrl, _viewSettings.BrowserHttpTimeout, new DialogMessages
            {
                RetryMessage = _viewSettings.DialogMessageForRetry
            });
            // Bounds are set before the view is shown, so it appears at the computed size.
            new BrowserViewConfigurator(_viewSettings).Configure(_view);
            // Handlers are attached before Show, so events from the first navigation reach them.
            SubscribeToView(_view);

            _view.Show();
            // The same task is returned for the life of the controller.
            return _taskCompletionSource.Task;
        }

        protected virtual void OnUrlNavigated(string url)
        {
            Log.Debug($"Browser navigated to {RemoveUrlParameters(url)}.");
        }

        protected void SetResult(T result)
        {
            _taskCompletionSource.TrySetResult(result);
        }

        protected void SetException(VkontakteException e)
        {
            _taskCompletionSource.TrySetException(e);
        }

        private static void LogNavigatingEvent(NavigatingEventArgs navigatingEvent)
        {
            Log.Trace("Navigating to " + RemoveUrlParameters(navigatingEvent.Url));
        }

        private static string RemoveUrlParameters(string url)
        {
            if (url == null)
            {
                return null;
            }

            var index = url.IndexOfAny(new[] { '?', '#' });
            return index < 0 ? url : url.Substring(0, index);
        }

        private void SubscribeToView(IBrowserDialog view)
        {
            view.Closed += OnClosed;
            view.Control.UrlNavigated += SafeHandlingOnUrlNavigated;
            view.Control.UrlNavigating += LogNavigatingEvent;
            view.Control.UrlNavigationFailed += OnNavigationFailed;
        }

        private void UnsubscribeFromView(IBrowserDialog view)
        {
            view.Closed -= OnClosed;
            view.Control.UrlNavigated -= SafeHandlingOnUrlNavigated;
            view.Control.UrlNavigating -= LogNavigatingEvent;
            view.Control.UrlNavigationFailed -= OnNavigationFailed;
        }

        /// <summary>
        /// Wraps the subclass hook so that an exception thrown while handling a navigation faults
        /// the task instead of escaping into the browser control's event dispatch.
        /// </summary>
        private void SafeHandlingOnUrlNavigated(string url)
        {
            try
            {
                OnUrlNavigated(url);
            }
            catch (Exception e)
            {
                Log.Fatal("OnUrlNavigated handler unexpectedly failed.", e);
                // Calls TrySetException directly because SetException only takes a
                // VkontakteException.
                _taskCompletionSource.TrySetException(e);
            }
        }

        private void OnNavigationFailed()
        {
            // Reads the control's current URL at the time of the failure, with its parameters
            // stripped for logging.
            var message = $"Browser navigation to URL {RemoveUrlParameters(_view.Control.Url)} failed.";
            Log.Error(message);
            SetException(new VkontakteBrowserException("Failed to navigate to URL."));
        }

        private void OnClosed()
        {
            Log.Debug("User closed browser dialog.");
            SetException(new VkontakteUserCancelledException("User closed browser dialog."));
        }
    }
}
