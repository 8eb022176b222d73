/*
 * Controls the widget button and the progress lock for an enabled challenge repository. Enable
 * first calls Disable so that no handler is doubled. It passes the model's feature bet multiplier
 * and minimum bet to the bet service and locks or unlocks progress from the service's current bet
 * accessibility. It then follows bet changes, model updates and the challenge timer. When the
 * challenge timer expires the button is disabled, and view clicks are re-raised as WidgetClicked.
 */
using System;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Timer.Service;
using BRITEVEX.CasinoGuard.Widget.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Widget.Presenter
{
    public class CasinoGuardWidgetPresenter : PresenterBase<ICasinoGuardWidgetView>
    {
        private readonly ICasinoGuardBetService _betService;
        private readonly ICasinoGuardTimeService _timeService;
        /// <summary>
        /// Kept so Disable can unhook UpdateRunningModel from the repository that Enable subscribed
        /// to.
        /// </summary>
        private CasinoGuardChallengeRepository _challengeRepository;

        public event Action WidgetClicked = () => { };

        public CasinoGuardWidgetPresenter(PresenterParameters parameters, 
            ICasinoGuardBetService betService, 
            ICasinoGuardTimeService timeService) : base(parameters)
        {
            _betService = betService;
            _timeService = timeService;
        }

        public void Enable(CasinoGuardChallengeRepository repository)
        {
            Disable();
            
            _challengeRepository = repository;
            _challengeRepository.ModelUpdated += UpdateRunningModel;
            _betService.TotalBetChanged += UpdateProgressStatus;
            // Re-enables the button on each Enable, since an earlier timer expiry may have
            // disabled it.
            View.SetWidgetButtonEnabled(true);
            _timeService.ChallengeTimerExpired += DisableClickAnimation;
            _betService.SetFeatureBetData(repository.ChallengeModel.FeatureBetMultiplier, repository.ChallengeModel.FeatureMinBet);
            // Applies the current accessibility at once; later changes arrive through
            // TotalBetChanged.
            UpdateProgressStatus(_betService.IsBetAccessibleForProgress());
            View.WidgetViewClicked += OnWidgetViewClicked;
        }

        private void DisableClickAnimation()
        {
            View.SetWidgetButtonEnabled(false);
        }

        public void Disable()
        {
            // Null before the first Enable, so Disable can also be called first.
            if (_challengeRepository != null)
            {
                _challengeRepository.ModelUpdated -= UpdateRunningModel;
            }
            _timeService.ChallengeTimerExpired -= DisableClickAnimation;
            View.WidgetViewClicked -= OnWidgetViewClicked;
            _betService.TotalBetChanged -= UpdateProgressStatus;
        }

        /// <summary>
        /// Keeps the bet service's feature bet data current whenever the repository publishes a new
        /// model.
        /// </summary>
        private void UpdateRunningModel(CasinoGuardChallengeModel newModel)
        {
            _betService.SetFeatureBetData(newModel.FeatureBetMultiplier, newModel.FeatureMinBet);
        }

        protected override void OnViewDispose()
        {
            Disable();
            base.OnViewDispose();
        }

        private void UpdateProgressStatus(bool isBetAccessible)
        {
            if (isBetAccessible)
            {
                View.UnlockProgress();
            }
            else
            {
                View.LockProgress();
            }
        }

        private void OnWidgetViewClicked()
        {
            WidgetClicked();
        }
    }
}
