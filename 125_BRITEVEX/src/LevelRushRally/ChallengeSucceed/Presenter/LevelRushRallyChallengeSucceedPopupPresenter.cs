/*
 * Shows the challenge-succeed popup and completes with the player's choice: true for Play, false
 * for Save for Later or on any error. Setup builds a milestone view for the passed challenge, puts
 * it into the view data and subscribes to the two buttons. Only then is the modal shown and its
 * show animation played. A click unsubscribes both handlers, records the choice and completes with
 * it once the close animation ends.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using BRITEVEX.LevelRushRally.ChallengeSucceed.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.LevelRushRally.ChallengeSucceed.Presenter
{
    public class LevelRushRallyChallengeSucceedPopupPresenter : PresenterBase<bool>
    {
        private readonly IViewContext _viewContext;
        private readonly ILevelRushRallyChallengeSucceedView _view;
        private readonly ILevelRushRallyMilestoneViewFactory _milestoneViewFactory;
        private readonly ILevelRushRallyChallengeSucceedInteractor _interactor;

        /// <summary>
        /// Set by the click handlers before the close animation starts and read when it finishes.
        /// </summary>
        private bool _result;

        public LevelRushRallyChallengeSucceedPopupPresenter(IViewContext viewContext,
                                                            ILevelRushRallyChallengeSucceedViewProvider viewProvider,
                                                            ILevelRushRallyMilestoneViewFactory milestoneViewFactory,
                                                            ILevelRushRallyChallengeSucceedInteractor interactor)
        {
            _viewContext = viewContext;
            _view = viewProvider.GetView();
            _milestoneViewFactory = milestoneViewFactory;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(Setup)
                      .Then(ShowPopup, DisposeToken)
                      .Catch(OnException, DisposeToken);

            return CompletedTask;
        }

        protected override void OnDispose() => Unsubscribe();

        private void OnPlayClicked()
        {
            // Unsubscribing first means later clicks on either button are ignored, so the result
            // cannot change during the close animation.
            Unsubscribe();
            _result = true;
            PlayClose();
        }

        private void OnSaveForLaterClicked()
        {
            Unsubscribe();
            _result = false;
            PlayClose();
        }

        private void Subscribe()
        {
            _view.PlayClicked += OnPlayClicked;
            _view.SaveForLaterClicked += OnSaveForLaterClicked;
        }

        private void Unsubscribe()
        {
            _view.PlayClicked -= OnPlayClicked;
            _view.SaveForLaterClicked -= OnSaveForLaterClicked;
        }

        private async Task<Unit> Setup()
        {
            // Uses the interactor's passed challenge id, the same id whose reward the parent
            // presenter collects afterwards.
            var milestoneResult = await _milestoneViewFactory.CreateMilestoneView(_interactor.PassedChallengeId, 0, DisposeToken, true, false);
            // The presenter may have completed while the view was being built. In that case the
            // data is not set and the buttons are not subscribed.
            if (Completed)
                return Unit.Nothing;

            var viewData = new LevelRushRallyChallengeSucceedViewData(milestoneResult.View);
            _view.SetData(viewData);
            Subscribe();
            return Unit.Nothing;
        }

        private void ShowPopup()
        {
            if (Completed)
                return;

            // The modal task is not awaited; completion comes from a button click through
            // PlayClose instead.
            _viewContext.ShowModal(_view, DisposeToken);
            _view.PlayShow();
        }

        private void PlayClose()
        {
            if (Completed)
                return;

            _view.PlayClose()
                .Then(() => Complete(_result), DisposeToken);
        }

        private Task<Unit> OnException(Exception ex)
        {
            Complete(false);
            return Task.FromResult(Unit.Nothing);
        }
    }
}
