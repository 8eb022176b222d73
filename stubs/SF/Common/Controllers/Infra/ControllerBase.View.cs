// Stand-in for the framework's controller base (SF.Common.Controllers.Infra.ControllerBase), the rest of it: the view
// context a controller shows its views on (the one it was built with, else its parent's) and StopToken, cancelled
// when the controller stops or is disposed.
using System.Threading;

namespace SF.Common.Controllers.Infra
{
    public partial class ControllerBase : IControllerBase
    {
        private SF.Common.UI.IViewContext _viewContext;
        private CancellationTokenSource _stopTokenSource;

        public SF.Common.View.ViewContext ViewContext
        {
            get => _viewContext as SF.Common.View.ViewContext ?? (_viewContext == null ? Parent?.ViewContext : null);
            set => _viewContext = value;
        }

        /// <summary>The view context as the controller was given it, else its parent's: a machine's controllers are given
        /// the machine's own context (125's MachinesViewContext), which is no SF.Common.View.ViewContext.</summary>
        public SF.Common.UI.IViewContext GivenViewContext => _viewContext ?? Parent?.GivenViewContext;

        /// <summary>The view context the controller shows its views on from now on (OnViewContextChanged is told).</summary>
        public void SetViewContext(SF.Common.UI.IViewContext viewContext)
        {
            _viewContext = viewContext;
            OnViewContextChanged(viewContext);
        }

        /// <summary>The controller was given another view context to show its views on.</summary>
        protected virtual void OnViewContextChanged(SF.Common.UI.IViewContext viewContext)
        {
        }

        /// <summary>Cancelled when the controller stops or is disposed.</summary>
        public CancellationToken StopToken
        {
            get
            {
                // A stopped controller's token stays cancelled until it starts again.
                if (_stopTokenSource == null || (_stopTokenSource.IsCancellationRequested && IsStarted && !IsDisposed))
                    _stopTokenSource = CancellationTokenSource.CreateLinkedTokenSource(DisposeToken);
                return _stopTokenSource.Token;
            }
        }

        private void CancelStopToken()
        {
            if (_stopTokenSource == null)
                _stopTokenSource = CancellationTokenSource.CreateLinkedTokenSource(DisposeToken);
            _stopTokenSource.Cancel();
        }
    }
}
