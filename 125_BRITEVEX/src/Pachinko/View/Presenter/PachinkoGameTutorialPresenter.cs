/*
 * Steps a tutorial through green-ball, red-ball and completion screens. SetGameData looks at the
 * next undropped ball and decides whether the tutorial runs at all: only a green next ball starts
 * it, and anything else marks it Completed. Each ShowTutorialStep call shows the current step and
 * moves _step forward before awaiting, so GreenBall, RedBall, LastStep and Completed play one per
 * call. UpdateGameData refreshes the next ball so the red step can check that a red ball really
 * follows.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Presenters.ViewModel;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public class PachinkoGameTutorialPresenter : PresenterBase<IPachinkoGameTutorialView>, IPachinkoGameTutorialPresenter
    {
        /// <summary>
        /// Container view that supplies socket clicks and zoom control during the green-ball step.
        /// </summary>
        private readonly IPachinkoGameTutorialContainerView _pachinkoGameView;

        private PachinkoBallModel _nextBall;
        private PachinkoTutorialState _step;

        public PachinkoGameTutorialPresenter(PresenterParameters parameters, IPachinkoGameTutorialContainerView pachinkoGameView) : base(parameters)
        {
            _pachinkoGameView = pachinkoGameView;
        }

        public void SetGameData(PachinkoGameModel gameModel)
        {
            SetNextBall(gameModel);

            // Example: balls [dropped, red] give a red next ball, so the tutorial is Completed at
            // once; with every ball dropped the next ball is null and it also completes.
            if (_nextBall == null || _nextBall.Type != BallType.Green)
            {
                _step = PachinkoTutorialState.Completed;
                return;
            }

            _step = PachinkoTutorialState.GreenBall;
        }

        public void UpdateGameData(PachinkoGameModel gameModel)
        {
            SetNextBall(gameModel);
        }

        public Task ShowTutorialStep()
        {
            switch (_step)
            {
                case PachinkoTutorialState.GreenBall:
                    return ShowGreenBallTutorial();
                case PachinkoTutorialState.RedBall:
                    return ShowRedBallIndication();
                case PachinkoTutorialState.LastStep:
                    return ShowTutorialCompleted();
                default:
                    // Completed, or any other state, shows nothing and returns a task that is
                    // already finished.
                    return TaskUtils.CompletedTask;
            }
        }

        private void SetNextBall(PachinkoGameModel gameModel)
        {
            // The first ball not yet dropped, or null once all balls have dropped.
            _nextBall = gameModel.Balls.FirstOrDefault(b => !b.Dropped);
        }

        private async Task ShowGreenBallTutorial()
        {
            // Set before the await, so a second ShowTutorialStep call made during the await goes
            // to the red step instead of replaying the green one.
            _step = PachinkoTutorialState.RedBall;

            await View.ShowGreenBallTutorialSteps();

            // Subscribed only after the view's steps finish; the first socket click then removes
            // it, zooms the sockets out and hides the pick-socket hint.
            _pachinkoGameView.SocketClicked += HideDropGreenBallStep;
            _pachinkoGameView.ZoomInSockets();
        }

        private void HideDropGreenBallStep(int selectedSocket)
        {
            _pachinkoGameView.SocketClicked -= HideDropGreenBallStep;
            _pachinkoGameView.ZoomOutSockets();
            View.HidePickSocket();
        }

        private Task ShowRedBallIndication()
        {
            _step = PachinkoTutorialState.LastStep;

            // If the next ball is not red, the red indication is skipped and the completion step
            // is shown in its place.
            if (_nextBall == null || _nextBall.Type != BallType.Red)
            {
                return ShowTutorialCompleted();
            }
            
            return View.ShowRedBallTutorialSteps();
        }

        private Task ShowTutorialCompleted()
        {
            _step = PachinkoTutorialState.Completed;
            return View.ShowTutorialCompletedStep();
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            // Covers disposal before any socket was clicked; removing a handler that is not
            // attached does nothing.
            _pachinkoGameView.SocketClicked -= HideDropGreenBallStep;
        }
    }
}
