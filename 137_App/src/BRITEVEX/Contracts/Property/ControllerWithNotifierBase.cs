// Stand-in for the framework's controller whose lifetime steps are asynchronous (BRITEVEX.Contracts.Property.ControllerWithNotifierBase),
// written from the slot controller that derives from it: initialize runs OnInitializeEx, start runs OnStartAsync, stop cancels
// StopToken and runs OnStopAsync, dispose runs OnDisposeEx; the controller's scope is kept for its children. A start that fails
// is logged.
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Contracts.Property
{
    public partial class ControllerWithNotifierBase : ControllerBase
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ControllerWithNotifierBase));
        private CancellationTokenSource _stopTokenSource = new CancellationTokenSource();

        public virtual global::Autofac.ILifetimeScope Scope { get; set; }

        /// <summary>Cancelled when the controller stops.</summary>
        public CancellationToken StopToken => _stopTokenSource.Token;

        protected sealed override void OnInitialize() => OnInitializeEx();

        protected sealed override void OnStart()
        {
            if (_stopTokenSource.IsCancellationRequested)
                _stopTokenSource = new CancellationTokenSource();
            OnStartAsync().ContinueWith(t => Log.Error($"{GetType().Name} failed to start", t.Exception?.GetBaseException()),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        protected sealed override void OnStop()
        {
            _stopTokenSource.Cancel();
            _ = OnStopAsync();
        }

        protected sealed override void OnDispose() => OnDisposeEx();

        protected virtual void OnInitializeEx() { }

        protected virtual Task OnStartAsync() => Task.CompletedTask;

        protected virtual Task OnStopAsync() => Task.CompletedTask;

        protected virtual void OnDisposeEx() { }
    }
}
