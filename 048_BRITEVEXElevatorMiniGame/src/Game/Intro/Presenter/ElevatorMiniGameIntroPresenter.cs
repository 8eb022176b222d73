/*
 * Runs the elevator mini-game intro popup and finishes with a bool result. On initialization it
 * subscribes to the popup's events, fills the popup with the interactor's maximum coin reward and
 * background image, and shows it modally without waiting for it to close. Play opens a
 * finalize-loading child presenter and completes with that child's result; Info opens an info
 * router child; the popup's last-scene event opens the curtains. Any failure shows an error
 * presenter, after which this presenter completes with false.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Router;
using BRITEVEX.ElevatorMiniGame.Game.Intro.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.Intro.View;
using BRITEVEX.ElevatorMiniGame.Game.Loading.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Game.Intro.Presenter
{
    internal class ElevatorMiniGameIntroPresenter : PresenterBase<bool>
    {
        private readonly IViewContext _viewContext;
        private readonly IElevatorMiniGameIntroPopup _popup;
        private readonly IElevatorMiniGameIntroInteractor _interactor;

        /// <summary>
        /// Each task is the run started by the last click on its button. Its handler checks it to
        /// ignore repeated clicks while that run is still in progress.
        /// </summary>
        private Task<Unit> _infoTask;
        private Task<Unit> _playTask;

        public ElevatorMiniGameIntroPresenter(IViewContext viewContext, IElevatorMiniGameIntroPopup popup,
            IElevatorMiniGameIntroInteractor interactor)
        {
            _viewContext = viewContext;
            _popup = popup;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // Handlers are attached before the popup is configured and shown, so no click or scene
            // event raised while it is on screen is missed.
            Subscribe();

            InitializePopup();

            // The modal is started without being awaited, so initialization ends at once while the
            // popup stays open. A failure while showing it goes to ShowError.
            Observable.FromAsync(() => ShowPopup())
                .Catch(ShowError, Unit.Nothing, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        private void InitializePopup()
        {
            var coinsRewardMax = _interactor.GetCoinsRewardMax();
            var bgImage = _interactor.GetBackgroundImage();

            _popup.ConfigurePopup();
            _popup.SetCoinsPrize(coinsRewardMax);
            _popup.SetBackground(bgImage);
        }

        private async Task<Unit> ShowPopup()
        {
            await _viewContext.ShowModal(_popup, DisposeToken);
            return Unit.Nothing;
        }

        private void OnIntroLastScene()
        {
            _popup.OpenCurtains();
        }

        private void OnPlayClicked()
        {
            // A new run starts only if none has begun or the previous one has completed, faulted
            // or been cancelled; clicks during a run are dropped.
            if (_playTask != null && !_playTask.IsCompleted)
            {
                return;
            }

            _playTask = Play();
        }

        private Task<Unit> Play()
        {
            // The finalize-loading child's result becomes this presenter's bool result through
            // Complete. If that chain fails, the error path completes it with false instead.
            return AddChild<ElevatorMiniGameFinalizeLoadingPresenter>()
                .ObserveWithResult()
                .Then(x => Complete(x), DisposeToken)
                .Catch(ShowError, Unit.Nothing, DisposeToken);
        }

        private async Task<Unit> ShowInfo()
        {
            await AddChild<ElevatorMiniGameInfoRouter>()
                .Observe();

            return Unit.Nothing;
        }

        private void OnInfoClicked()
        {
            if (_infoTask != null && !_infoTask.IsCompleted)
            {
                return;
            }

            _infoTask = ShowInfo();
        }

        private void ShowError(Exception exception)
        {
            // The child view context is disposed once the error presenter is dismissed.
            var errorContext = _viewContext.CreateChild();
            // Once the error presenter closes, this presenter completes with false, whichever step
            // failed.
            AddChild<ErrorPresenter, IViewContext, Exception>(errorContext, exception)
                .Observe()
                .Then(() =>
                {
                    errorContext.Dispose();
                    Complete(false);
                }, DisposeToken);
        }

        private void Subscribe()
        {
            _popup.PlayClicked += OnPlayClicked;
            _popup.InfoClicked += OnInfoClicked;
            _popup.IntroLastScene += OnIntroLastScene;
        }

        private void Unsubscribe()
        {
            // Detaching here stops popup events from reaching this presenter after it has been
            // disposed.
            _popup.PlayClicked -= OnPlayClicked;
            _popup.InfoClicked -= OnInfoClicked;
            _popup.IntroLastScene -= OnIntroLastScene;
        }
    }
}
