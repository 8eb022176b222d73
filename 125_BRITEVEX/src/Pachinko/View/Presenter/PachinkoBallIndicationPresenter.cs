/*
 * Keeps the ball indicator on the view in step with the game's ball list. The next ball to drop is
 * the first ball in the array that has not been dropped yet. Each refresh compares that ball with
 * the previous one and calls one of three view actions: show, hide or change colour. After that it
 * pushes the remaining green and red counts to the view. A refresh runs when start data arrives
 * and whenever the view raises BallsIndicationUpdateStart. Plain game updates only store the new
 * ball list and wait for that event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public class PachinkoBallIndicationPresenter : PresenterBase<IPachinkoBallIndicationView>,
        IPachinkoBallIndicationPresenter, IPachinkoGamePresenter
    {
        /// <summary>
        /// These three tables map a ball colour to a view call. Only Red and Green have entries, so
        /// every ball type that reaches UpdateBallsState must be one of those two, or the
        /// dictionary lookup throws.
        /// </summary>
        private readonly Dictionary<BallType, Action> _ballTypeChangeAction;
        private readonly Dictionary<BallType, Action> _ballTypeSetAction;
        /// <summary>
        /// Holds the hide call for each colour. It is picked by the type of the ball that was
        /// showing before, not the new one.
        /// </summary>
        private readonly Dictionary<BallType, Action> _ballHideAction;

        /// <summary>
        /// The ball shown at the last refresh. It starts as null, so the first refresh with balls
        /// present goes down the "set" branch.
        /// </summary>
        private PachinkoBallModel _currentBall;
        private PachinkoBallModel[] _ballModels;

        public PachinkoBallIndicationPresenter(PresenterParameters parameters) : base(parameters)
        {
            _ballTypeChangeAction = new Dictionary<BallType, Action>
            {
                {BallType.Red, View.ChangeToRed},
                {BallType.Green, View.ChangeToGreen}
            };
            _ballTypeSetAction = new Dictionary<BallType, Action>
            {
                {BallType.Red, View.SetRedBall},
                {BallType.Green, View.SetGreenBall}
            };
            _ballHideAction = new Dictionary<BallType, Action>
            {
                {BallType.Red, View.HideRed},
                {BallType.Green, View.HideGreen}
            };
            // Lets the view decide when a stored update is shown. The handler is removed again in
            // OnViewDispose.
            View.BallsIndicationUpdateStart += UpdateBallsState;
        }

        public void UpdateGameData(PachinkoGameModel model)
        {
            // Stores the balls only; the indicator changes on the next BallsIndicationUpdateStart.
            _ballModels = model.Balls;
        }

        public void SetGameStartData(PachinkoGameModel model)
        {
            _ballModels = model.Balls;
            UpdateBallsState();
        }

        public void UpdateBallsState()
        {
            // Does nothing until game data has been received, even if the view raises its event
            // early.
            if (_ballModels == null)
            {
                return;
            }

            var previousBall = _currentBall;
            _currentBall = GetNextBallToDrop(_ballModels);

            // For example, if the previous ball was Red and every ball is now dropped, HideRed is
            // called. If the previous ball was Red and the next ball is Green, ChangeToGreen is
            // called. If both are Red, no colour call is made and only the counts are updated.
            if (previousBall != null && _currentBall == null)
            {
                _ballHideAction[previousBall.Type].Invoke();
            }
            else if (previousBall == null && _currentBall != null)
            {
                _ballTypeSetAction[_currentBall.Type].Invoke();
            }
            else if (previousBall != null && _currentBall != null && previousBall.Type != _currentBall.Type)
            {
                _ballTypeChangeAction[_currentBall.Type].Invoke();
            }

            // Counts the balls still to drop. For five balls with two dropped, leaving Green, Red,
            // Green, the view gets greenCount 2 and redCount 1.
            var balls = _ballModels.Where(ball => ball.Dropped == false).ToArray();
            var greenCount = balls.Count(ball => ball.Type == BallType.Green);
            var redCount = balls.Count(ball => ball.Type == BallType.Red);
            View.SetBallCount(greenCount, redCount);
        }

        private PachinkoBallModel GetNextBallToDrop(PachinkoBallModel[] balls)
        {
            // Order of the array decides which ball is next. It returns null when every ball has
            // been dropped.
            return balls.FirstOrDefault(ball => ball.Dropped == false);
        }

        protected override void OnViewDispose()
        {
            View.BallsIndicationUpdateStart -= UpdateBallsState;
            base.OnViewDispose();
        }
    }
}
