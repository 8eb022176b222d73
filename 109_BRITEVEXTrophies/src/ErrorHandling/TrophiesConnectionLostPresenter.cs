/*
 * Shows a connection-lost popup as a modal and completes the presenter once it closes.
 * OnInitialize logs the exception passed in through TrophiesErrorPresenterParameters. It then sets
 * the view's generic error text and starts the modal in a child of the given view context. It
 * returns a completed task at once, without waiting for the popup. Whether showing the modal ends
 * normally or with an exception, Complete is called. OnDispose disposes the child context.
 */
using Core.Utils;
using Monosyne;
using SF.Common;
using SF.Common.Network;
using SF.Common.Network.ErrorHandling;
using SF.Common.UI;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Binding;
using System;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.Trophies.ErrorHandling
{
    public class TrophiesConnectionLostPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("TrophiesGenericErrorPresenter");

        private readonly IConnectionLostPopup _view;
        private readonly IViewContext _childViewContext;
        private readonly TrophiesErrorPresenterParameters _errorPresenterParameters;

        public TrophiesConnectionLostPresenter(IViewContext viewContext, IConnectionLostPopup view, TrophiesErrorPresenterParameters errorPresenterParameters)
        {
            // The child context belongs to this presenter alone, so disposing it in OnDispose
            // leaves the parent context alone.
            _childViewContext = viewContext.CreateChild();
            _view = view;
            _errorPresenterParameters = errorPresenterParameters;
        }

        protected override Task OnInitialize()
        {
            Log.Error("Connection lost popup.", _errorPresenterParameters.Exception);
            ShowPopup(_childViewContext);
            // Initialization counts as finished once the modal is started; its closing is handled
            // by the chain in ShowPopup.
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            _childViewContext.Dispose();
        }

        private void ShowPopup(IViewContext viewContext)
        {
            _view.SetGenericErrorText();

            // Both the result and the exception path end in Complete, so the presenter finishes
            // even when showing the modal fails. DisposeToken is passed to each step.
            Observable.FromAsync(() => viewContext.ShowModal(_view, DisposeToken))
                .Then(_ =>
                {
                    Complete();
                }, DisposeToken, Scheduler)
                .Catch((Exception _) =>
                {
                    Complete();
                }, Unit.Nothing, DisposeToken);
        }
    }

    /// <summary>
    /// Carries the exception to be logged; both trophies error presenters take it in their
    /// constructors.
    /// </summary>
    public class TrophiesErrorPresenterParameters
    {
        public Exception Exception { get; }

        public TrophiesErrorPresenterParameters(Exception exception)
        {
            Exception = exception;
        }
    }
}
