/*
 * Shows the level rush indication on the promotion view and keeps it updated. On initialize it
 * subscribes to clicks and progress changes, then loads the stored challenge and builds a view
 * model from it. It shows the indication and progress, and adds a timer child fed from the view
 * model's expiration time. Progress changes rebuild the view model but refresh only levels left
 * and progress. Disposal hides the indication, turns progress off and removes the subscriptions.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using SF.Common;
using BRITEVEX.Viper;
using BRITEVEX.LevelRushRally.TopPanelIndication.Interactor;
using BRITEVEX.Promotions.Contracts.View;
using Monosyne;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.TopPanelIndication.Presenter.Builder;
using BRITEVEX.LevelRushRally.TopPanelIndication.Presenter.Model;
using BRITEVEX.Viper.Extensions.Timer.Presenter;
using BRITEVEX.LevelRushRally.TopPanelIndication.Adapter;

namespace BRITEVEX.LevelRushRally.TopPanelIndication.Presenter
{
    public class LevelRushRallyTopPanelIndicationPresenter : PresenterBase
    {
        #region Private members
        private readonly ILevelRushRallyPromotionView _levelRushPromotionView;
        private readonly ILevelRushRallyTopPanelIndicationInteractor _interactor;
        private readonly ILevelRushRallyTopPanelViewModelBuilder _viewModelBuilder;

        /// <summary>
        /// Set by SetupIndication and read by TimerConfiguration; UpdateProgress builds its own
        /// model and does not replace this one.
        /// </summary>
        private LevelRushTopPanelNotificationViewModel _viewModel;
        #endregion

        public LevelRushRallyTopPanelIndicationPresenter(ILevelRushRallyPromotionView levelRushPromotionView,
            ILevelRushRallyTopPanelIndicationInteractor interactor,
            ILevelRushRallyTopPanelViewModelBuilder viewModelBuilder)
        {
            _levelRushPromotionView = levelRushPromotionView;
            _interactor = interactor;
            _viewModelBuilder = viewModelBuilder;
        }

        #region Overrides
        protected override Task OnInitialize()
        {
            Subscribe();

            // Errors from loading the challenge or building the indication are swallowed, leaving
            // the indication unshown.
            Observable.FromAsync(_interactor.GetCurrentChallenge)
                .Then(SetupIndication, DisposeToken)
                .Catch<Unit, Exception>(ex => Task.FromResult(Unit.Nothing), DisposeToken);

            return CompletedTask;
        }

        protected override void OnDispose()
        {
            _levelRushPromotionView.HideLevelRushRallyIndication();
            _levelRushPromotionView.SetRallyProgressActivity(false);

            Unsubscribe();
        }
        #endregion

        #region Subscription
        private void Subscribe()
        {
            _levelRushPromotionView.RushRallyIndicationClicked += OnIndicationClicked;

            _interactor.ProgressChanged += UpdateProgress;
        }

        private void Unsubscribe()
        {
            _levelRushPromotionView.RushRallyIndicationClicked -= OnIndicationClicked;
            _interactor.ProgressChanged -= UpdateProgress;
        }
        #endregion

        /// <summary>
        /// Unsubscribing before the await blocks further clicks while the challenge opens. The
        /// handler is reattached afterwards, whether the open succeeded or failed, unless the
        /// presenter was disposed in the meantime, in which case OnDispose has already
        /// unsubscribed.
        /// </summary>
        private async void OnIndicationClicked()
        {
            _levelRushPromotionView.RushRallyIndicationClicked -= OnIndicationClicked;

            try
            {
                await _interactor.OpenActiveChallenge();
            }
            catch (Exception)
            {
                // A failed open leaves the indication clickable again.
            }

            if (DisposeToken.IsCancellationRequested)
            {
                return;
            }

            _levelRushPromotionView.RushRallyIndicationClicked += OnIndicationClicked;
        }

        private void SetupIndication(LevelRushRallyChallengeState state)
        {
            var viewModel = _viewModelBuilder.Build(state);
            // _viewModel is assigned before AddChild because TimerConfiguration reads its
            // expiration time.
            _viewModel = viewModel;
            _levelRushPromotionView.ShowLevelRushRallyIndication(viewModel.WithAnimation);
            AddChild<TimerPresenter>(TimerConfiguration);

            _levelRushPromotionView.UpdateLevelsToFinishRally(_viewModel.LevelsLeft);
            _levelRushPromotionView.SetLevelRashRallyProgress(_viewModel.Progress);

            _levelRushPromotionView.SetRallyProgressActivity(true);
        }

        private void UpdateProgress(LevelRushRallyChallengeState state)
        {
            var viewModel = _viewModelBuilder.Build(state);

            _levelRushPromotionView.UpdateLevelsToFinishRally(viewModel.LevelsLeft);
            _levelRushPromotionView.SetLevelRashRallyProgress(viewModel.Progress);
        }

        /// <summary>
        /// Configures the timer child's container. The remaining time in milliseconds is the
        /// expiration minus the current UTC system clock; for example, an end 90 minutes away gives
        /// 5,400,000. The adapter is externally owned, so the timer container does not dispose it.
        /// </summary>
        private void TimerConfiguration(Autofac.ContainerBuilder b)
        {
            var timeLeft = _viewModel.ExpirationTime - DateTime.UtcNow;

            var timerData= new TimerData(Convert.ToSingle(timeLeft.TotalMilliseconds));
            var formatter = new EndFullHoursTimerFormatter();
            var adapter = new LevelRushIndicationTimerAdapter(_levelRushPromotionView);
            b.RegisterInstance(timerData);
            b.RegisterInstance(formatter).As<ITimeFormatter>();
            b.RegisterInstance(adapter).As<BRITEVEX.Viper.Extensions.Timer.View.ITimerView>()
                .ExternallyOwned();
        }
    }
}
