/*
 * Shows the challenge-failed popup once and completes when it closes. The timer label is set to
 * zero before the modal is shown. The failure animation starts while the modal task is running,
 * and the presenter completes after that task finishes. Any exception instead opens an
 * ErrorPresenter and completes once that closes.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.LevelRushRally.ChallengeFailed.Presenter
{
    public class LevelRushRallyChallengeFailedPopupPresenter : PresenterBase
    {
        private readonly ILevelRushRallyChallengeFailedView _view;
        private readonly IViewContext _viewContext;

        public LevelRushRallyChallengeFailedPopupPresenter(
            ILevelRushRallyChallengeFailedView view,
            IViewContext viewContext)
        {
            _view = view;
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(InitAndShowPopup)
                      .Then(Complete, DisposeToken)
                      .Catch(OnException, DisposeToken);

            return CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private async Task<Unit> InitAndShowPopup()
        {
            _view.SetTimer("00:00");
            // Not awaited yet, so the animation below plays while the modal is open.
            var popupTask = _viewContext.ShowModal(_view, DisposeToken);
            _view.PlayFailedAnimation();
            await popupTask;
            return Unit.Nothing;
        }

        private Task<Unit> OnException(Exception ex)
        {
            // Completion waits until the error child has finished.
            return AddChild<ErrorPresenter, Exception>(ex)
                   .Observe()
                   .Then(Complete, DisposeToken);
        }
    }
}
