/*
 * Hosts a platform browser dialog and exposes its outcome as a Task. Show creates the dialog,
 * wires its close and navigation events to virtual hooks, sizes and centres it, displays it and
 * returns the task of a private TaskCompletionSource. Subclasses finish that task through
 * SetResult or SetException. Because every completion uses a Try method, the first one wins and
 * later ones are ignored. Dispose detaches the handlers, closes the view and cancels the task if
 * it is still pending. Show must run before the hooks fire, since they read _view.
 */
namespace MailRu.Browser
{
    using System;
    using System.Threading.Tasks;
    using global::Browser.Ng;
    using global::Browser.Ng.Dialogs;
    using global::Browser.Ng.Models;
    using XLog;

    internal abstract class BrowserDialogController<T> : IDisposable
    {
        private const float BrowserToScreenRatio = 0.9f;
        private const float AspectRatio = 1.5f;
        private static readonly Logger Log = LogManager.Default.GetLogger( nameof( BrowserDialogController<T> ) );
        private readonly IBrowserPlatformServices _browserProvider;
        /// <summary>
        /// One completion source per controller. A second Show returns the same task, which may
        /// already be finished.
        /// </summary>
        private readonly TaskCompletionSource<T> _taskCompletionSource = new TaskCompletionSource<T>();
        /// <summary>
        /// Stays null until Show runs; Dispose checks for that.
        /// </summary>
        private IBrowserDialog _view;

        protected BrowserDialogController( IBrowserPlatformServices browserProvider )
        {
            _browserProvider = browserProvider;
        }

        public void Dispose()
        {
            if ( _view != null )
            {
                // Handlers are removed before Close, so any Closed event raised by closing does
                // not reach OnCloseBtnClicked.
                UnsubscribeFromView( _view );
                _view.Close();
            }
            // This has no effect if a result or exception was already set. Otherwise awaiting
            // callers get a cancellation exception.
            _taskCompletionSource.TrySetCanceled();
        }

        public Task<T> Show( string openUrl )
        {
            var message = new DialogMessages
            {
                RetryMessage = string.Empty
            };
            _view = _browserProvider.CreateBrowserDialog( openUrl, TimeSpan.FromSeconds( 30 ), message );
            SubscribeToView( _view );
            // Bounds depend on the dialog's MaxSize, so they are set after creation and before it
            // is shown.
            SetBounds( _view );
            _view.Show();
            return _taskCompletionSource.Task;
        }

        private void SubscribeToView( IBrowserDialog view )
        {
            view.Closed += OnCloseBtnClicked;
            view.Control.UrlNavigated += SafeHandlingOnUrlNavigated;
            view.Control.UrlNavigating += OnNavigating;
            view.Control.UrlNavigationFailed += OnNavigationFailed;
        }

        protected virtual void OnNavigationFailed()
        {
            // Reads _view, so it relies on Show having been called.
            Log.Error( "Browser navigation to URL " + _view.Control.Url + " failed." );
        }

        protected virtual void OnNavigating( NavigatingEventArgs navigatingEvent )
        {
            Log.Trace( "Navigating to " + navigatingEvent.Url );
        }

        protected virtual void OnUrlNavigated( string url )
        {
            Log.Debug( "Navigated to " + url );
        }

        protected virtual void OnCloseBtnClicked()
        {
            Log.Trace( "User closed browser dialog." );
        }

        public void UnsubscribeFromView( IBrowserDialog view )
        {
            view.Closed -= OnCloseBtnClicked;
            view.Control.UrlNavigated -= SafeHandlingOnUrlNavigated;
            view.Control.UrlNavigating -= OnNavigating;
            view.Control.UrlNavigationFailed -= OnNavigationFailed;
        }

        protected void SetResult( T result )
        {
            _taskCompletionSource.TrySetResult( result );
        }

        protected void SetException( Exception e )
        {
            _taskCompletionSource.TrySetException( e );
        }

        /// <summary>
        /// Wraps the overridable hook so an exception thrown by a subclass faults the task instead
        /// of escaping into the browser's event.
        /// </summary>
        private void SafeHandlingOnUrlNavigated( string url )
        {
            try
            {
                OnUrlNavigated( url );
            }
            catch ( Exception e )
            {
                Log.Fatal( "OnUrlNavigated handler unexpectedly failed.", e );
                _taskCompletionSource.TrySetException( e );
            }
        }

        /// <summary>
        /// Fits the dialog to 90% of the limiting screen side at a 1.5 aspect ratio and centres it.
        /// For example, 1000x800 gives width 900, height 600, left 50 and top 100.
        /// </summary>
        private void SetBounds( IBrowserDialog browserDialog )
        {
            float width;
            float height;
            var size = browserDialog.MaxSize;
            // In the taller case, 800x1000 is not wider than 1500, so width is 720, height 480,
            // left 40 and top 260.
            if ( size.Width > size.Height * AspectRatio )
            {
                height = size.Height * BrowserToScreenRatio;
                width = height * AspectRatio;
            }
            else
            {
                width = size.Width * BrowserToScreenRatio;
                height = width / AspectRatio;
            }

            var left = ( size.Width - width ) / 2;
            var top = ( size.Height - height ) / 2;
            browserDialog.Bounds = new Rectangle( Math.Max( left, 0 ), Math.Max( top, 0 ), width, height );
        }
    }
}
