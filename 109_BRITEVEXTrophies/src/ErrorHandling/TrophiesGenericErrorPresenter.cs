/*
 * Shows a one-button error popup as a modal and completes the presenter when it closes.
 * OnInitialize logs the exception from TrophiesErrorPresenterParameters. It fills the view with
 * the OK button, title, message and try-again line from AppResources. It then opens the view in a
 * child of the given view context without awaiting it. Complete runs both when the modal ends and
 * when it fails. OnDispose disposes the child context.
 */
using Core.Utils;
using Monosyne;
using SF.Common;
using SF.Common.Network.ErrorHandling;
using SF.Common.UI;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Binding;
using System;
using System.Threading.Tasks;
using BRITEVEX.TextResources;
using XLog;

namespace BRITEVEX.Trophies.ErrorHandling
{
    public class TrophiesGenericErrorPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("TrophiesGenericErrorPresenter");

        private readonly IGenericPopup _view;
        private readonly IViewContext _childViewContext;
        private readonly TrophiesErrorPresenterParameters _errorPresenterParameters;

        public TrophiesGenericErrorPresenter(IViewContext viewContext, IGenericPopup view, TrophiesErrorPresenterParameters errorPresenterParameters)
        {
            // Created here and disposed in OnDispose, so the modal's context lives exactly as long
            // as this presenter.
            _childViewContext = viewContext.CreateChild();
            _view = view;
            _errorPresenterParameters = errorPresenterParameters;
        }

        protected override Task OnInitialize()
        {
            Log.Error("Oops popup.", _errorPresenterParameters.Exception);
            ShowPopup(_childViewContext);
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            _childViewContext.Dispose();
        }

        private void ShowPopup(IViewContext viewContext)
        {
            // The texts are set before ShowModal runs, so the popup opens with them already in
            // place.
            _view.WithOneButton(AppResources.Popups_btnName_Ok,
                AppResources.Popups_title_OopsEMark,
                AppResources.Popups_message_AnErrorOccurred,
                AppResources.Popups_line_PleaseTryAgainLater
            );

            // Completing on the exception path too means a failed modal never leaves this
            // presenter unfinished.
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
}
