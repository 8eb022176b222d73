// Stand-in for the framework's controller base (SF.Common.Controllers.Infra.ControllerBase), the rest of it: the view
// context a controller shows its views on (the one it was given, else its parent's) and StopToken, cancelled
// when the controller stops or is disposed.
using System.Threading;

namespace SF.Common.Controllers.Infra
{
    public partial class ControllerBase : IControllerBase
    {
        private SF.Common.UI.IViewContext _viewContext;
        private SF.Common.View.ViewContext _viewContextOver;
        private CancellationTokenSource _stopTokenSource;

        /// <summary>The view context the controller was given, else its parent's. One of another kind (a machine's
        /// MachinesViewContext) comes as a ViewContext over it, which shows through it and casts back to it.</summary>
        public SF.Common.View.ViewContext ViewContext
        {
            get => _viewContext == null ? Parent?.ViewContext
                : _viewContextOver ?? (_viewContextOver = SF.Common.View.ViewContext.Over(_viewContext));
            set
            {
                _viewContext = value?.Given;
                _viewContextOver = value;
            }
        }

        /// <summary>The view context the controller shows its views on from now on (OnViewContextChanged is told).</summary>
        public void SetViewContext(SF.Common.UI.IViewContext viewContext)
        {
            _viewContext = viewContext;
            _viewContextOver = null;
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
