/*
 * Shows how many balls are left next to a yellow ball icon and animates balls being added.
 * UpdateGameData stores the remaining count and the number of balls the last drop added. Nothing
 * on screen changes until the view raises BallsIndicationUpdateStart. UpdateBallsState then shows
 * or hides the icon and either sets the count directly or tweens it up from the value before the
 * bonus. _ballShown mirrors the icon's visibility, so show and hide are called only when it
 * changes.
 */
using System;
using System.Linq;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.UI.Progress;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Rewards;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Presenters.ViewModel;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public class PachinkoHeatBallIndicationPresenter : PresenterBase<IPachinkoHitBallIndicationView>, IPachinkoBallIndicationPresenter
    {
        private readonly IProgressAnimator _progressAnimator;

        private int _ballCount;
        private int _ballsToAdd;
        private bool _ballShown;

        public PachinkoHeatBallIndicationPresenter(PresenterParameters parameters, IProgressAnimatorFactory animatorFactory) : base(parameters)
        {
            View.BallsIndicationUpdateStart += UpdateBallsState;

            _progressAnimator = animatorFactory.Create(View.FramePulse, 0, UpdateReward, null, null, false);
        }

        private void UpdateReward(double value)
        {
            // The cast truncates toward zero, so an animated 2.9 is shown as 2.
            var intValue = (int) value;
            View.SetBallCountYellow(intValue);
        }

        public void UpdateGameData(PachinkoGameModel gameModel)
        {
            // Sums Amount over every reward from the last drop whose SkuId is 968001; the sum is 0
            // when none match.
            _ballsToAdd = gameModel
                .LastDropRewards
                .Where(reward => reward.SkuId == 968001)
                .Sum(reward => reward.GetReward<PachinkoAddBallsRewardModel>().Amount);
            
            // The tween in UpdateBallsState treats this count as already including _ballsToAdd.
            _ballCount = gameModel.Balls.Count(ball => !ball.Dropped);
        }

        public void SetGameStartData(PachinkoGameModel gameModel)
        {
            UpdateGameData(gameModel);
            
            if (_ballCount == 0)
            {
                View.HideYellowBall();
            }
            else
            {
                View.ShowYellowBall();
            }
            _ballShown = _ballCount != 0;

            UpdateReward(_ballCount);
        }

        public void UpdateBallsState()
        {
            // Visibility follows the final count, so the icon appears before the count tween
            // starts.
            UpdateBallState(_ballCount);

            if (_ballsToAdd == 0)
            {
                UpdateReward(_ballCount);
                return;
            }
            
            View.ShowBallAddingAnimation();
            
            // Example: 5 balls left with 3 just added tweens the shown count from 2 to 5.
            _progressAnimator.Animate(_ballCount - _ballsToAdd, _ballCount, 
                2000f);
        }

        private void UpdateBallState(int ballCount)
        {
            if (ballCount == 0 && _ballShown)
            {
                View.HideYellowBall();
                _ballShown = false;
            }
            else if (ballCount != 0 && !_ballShown)
            {
                View.ShowYellowBall();
                _ballShown = true;
            }
        }

        protected override void OnViewDispose()
        {
            _progressAnimator.Dispose();
            View.BallsIndicationUpdateStart -= UpdateBallsState;
            base.OnViewDispose();
        }
    }
}
