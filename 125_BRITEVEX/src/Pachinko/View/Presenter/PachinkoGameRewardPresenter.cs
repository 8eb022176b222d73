/*
 * Shows the running coin total of a pachinko game and relays reward events from its view.
 * UpdateGameData stores the model's total and, when a ball has just dropped, starts the green or
 * red reward-text effect for that ball. When the view reports that this text animation ended, the
 * animator tweens the shown value toward the stored total and writes each step back through
 * SetCoinReward. The view's own RewardUpdated event is passed on unchanged to this presenter's
 * subscribers.
 */
using System;
using System.Collections.Generic;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.UI.Progress;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Presenters.ViewModel;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public class PachinkoGameRewardPresenter : PresenterBase<IPachinkoGameRewardView>, IPachinkoGamePresenter
    {
        public event Action RewardUpdated = () => { };
        
        private readonly IProgressAnimator _progressAnimator;
        private readonly Dictionary<BallType, Action> _ballTypeToAction;

        private double _nextReward;

        public PachinkoGameRewardPresenter(PresenterParameters parameters, IProgressAnimatorFactory animatorFactory) : base(parameters)
        {
            // Created while _nextReward still holds its default of 0, so the animator starts from
            // zero until SetReward gives it another starting value.
            _progressAnimator = animatorFactory.Create(View.FramePulse, _nextReward, UpdateReward, null, null, true);
            
            // Only Green and Red are mapped, so a dropped ball of any other type makes the lookup
            // in UpdateGameData throw KeyNotFoundException.
            _ballTypeToAction = new Dictionary<BallType, Action>
            {
                { BallType.Green, View.CoinRewardTextGreen },
                { BallType.Red, View.CoinRewardTextRed }
            };

            View.RewardTextAnimationEnded += StartRewardUpdate;
            View.RewardUpdated += OnRewardUpdated;
        }

        private void StartRewardUpdate()
        {
            // Uses the total stored by the latest UpdateGameData, so that call must come before
            // the view's animation-end event for the new total to be shown.
            _progressAnimator.Animate(_nextReward, 1000f);
        }
        
        private void OnRewardUpdated()
        {
            RewardUpdated.Invoke();
        }

        public void UpdateGameData(PachinkoGameModel gameModel)
        {
            _nextReward = gameModel.TotalCoinsReward;
            
            if (gameModel.LastDroppedBall != null)
            {
                _ballTypeToAction[gameModel.LastDroppedBall.Type].Invoke();
            }
        }

        public void UpdateRewardWithTween(double newValue)
        {
            _progressAnimator.Animate(newValue, 1000f);
        }

        private void UpdateReward(double reward)
        {
            View.SetCoinReward(reward);
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            View.RewardTextAnimationEnded -= StartRewardUpdate;
            View.RewardUpdated -= OnRewardUpdated;
            _progressAnimator.Dispose();
        }

        /// <summary>
        /// Gives the animator this value as its starting point and shows it at once with no tween,
        /// so a later tween runs from here.
        /// </summary>
        public void SetReward(double reward)
        {
            _progressAnimator.SetRespinRecoveryInitialValue(reward);
            View.SetCoinReward(reward);
        }
    }
}
