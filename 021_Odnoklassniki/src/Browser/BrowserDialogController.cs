/*
 * Base for dialogs that show a web page and turn what happens in it into a single Task result.
 * Show creates the platform dialog, sizes it through BrowserViewConfigurator, hooks its events and
 * returns the task of a TaskCompletionSource. Subclasses inspect each navigated URL in
 * OnUrlNavigated and finish the task with SetResult or SetException. Closing the dialog, a failed
 * navigation or a throwing handler also fault the task, and Dispose unhooks the events, closes the
 * dialog and cancels the task. Every completion uses a Try method, so only the first outcome
 * sticks.
 */
using System;
using System.Threading.Tasks;
using Browser.Ng;
using Browser.Ng.Dialogs;
using Odnoklassniki.Api.Exceptions;
using Odnoklassniki.Api.Settings;
using XLog;

namespace Odnoklassniki.Browser
{
    internal abstract class BrowserDialogController<T> : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BrowserDialogController");

        private readonly IBrowserPlatformServices _browserProvider;
        private readonly IViewSettings _viewSettings;
        /// <summary>
        /// Null until Show runs, and it doubles as the guard that lets a controller be shown at
        /// most once.
        /// </summary>
        private IBrowserDialog _view;
        /// <summary>
        /// Every completion path shares this source, and each uses a Try method, so outcomes after
        /// the first are dropped.
        /// </summary>
        private readonly TaskCompletionSource<T> _taskCompletionSource = new TaskCompletionSource<T>();

        protected BrowserDialogController(IBrowserPlatformServices browserProvider, IViewSettings viewSettings)
        {
            _browserProvider = browserProvider;
            _viewSettings = viewSettings;
        }

        /// <summary>
        /// Does nothing if Show never ran. Unsubscribing comes before Close so that a Closed event
        /// raised during Close cannot fault the task as a user cancel; after that the task is
        /// cancelled unless it has already finished.
        /// </summary>
        public void Dispose()
        {
            if (_view == null)
            {
                return;
            }

            UnsubscribeFromView(_view);
            _view.Close();
            _taskCompletionSource.TrySetCanceled();
        }

        public virtual Task<T> Show(string openUrl)
        {
            // _view is never reset, so a second Show throws even after Dispose.
            if (_view != null)
            {
                Log.Error($"Same browser controller has been opened twice.");
                throw new InvalidOperationException("Same browser control cannot be opened twice.");
            }

            _view = _browserProvider.CreateBrowserDialog(openUrl, _viewSettings.BrowserHttpTimeout, new DialogMessages
            {
                RetryMessage = _viewSettings.DialogMessageForRetry
            });
            // Bounds are set before the dialog is shown, so it appears at its final size and
            // position.
            new BrowserViewConfigurator(_viewSettings).Configure(_view);
            SubscribeToView(_view);

            _view.Show();
            return _taskCompletionSource.Task;
        }

        protected virtual void OnUrlNavigated(string url)
        {
            Log.Debug($"Browser navigated to {url}.");
        }

        protected void SetResult(T result)
        {
            _taskCompletionSource.TrySetResult(result);
        }

        protected void SetException(OdnoklassnikiException e)
        {
            _taskCompletionSource.TrySetException(e);
        }

        private static void LogNavigatingEvent(NavigatingEventArgs navigatingEvent)
        {
            Log.Trace($"Navigating to {navigatingEvent.Url}");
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

        private void SafeHandlingOnUrlNavigated(string url)
        {
            try
            {
                OnUrlNavigated(url);
            }
            catch (Exception e)
            {
                Log.Fatal("OnUrlNavigated handler unexpectedly failed.", e);
                // An unexpected handler exception faults the task with that exception as it is,
                // without requiring it to be an OdnoklassnikiException.
                _taskCompletionSource.TrySetException(e);
            }
        }

        private void OnNavigationFailed()
        {
            // The URL is read from the control because the event carries no arguments, and it goes
            // only into the log, not into the exception.
            var message = "Browser navigation to URL " + _view.Control.Url + " failed.";
            Log.Error(message);
            SetException(new OdnoklassnikiBrowserException("Failed to navigate to URL."));
        }

        private void OnClosed()
        {
            Log.Debug("User closed browser dialog.");
            // Closing the dialog after a result or error has been set changes nothing, because the
            // task is already complete.
            SetException(new OdnoklassnikiUserCancelledException("User closed browser dialog."));
        }
    }
}
