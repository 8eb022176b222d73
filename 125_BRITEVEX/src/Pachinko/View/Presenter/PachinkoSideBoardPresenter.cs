/*
 * Picks which side-board line effect to play when the popup opens. The next ball to drop and the
 * board type are read once from the game model at construction, so later model changes do not
 * affect the choice. A "pachinko-classic" board shows green lines for a green next ball or when no
 * ball is left, and red lines for a red one. Every other board type shows yellow lines.
 */
using System;
using System.Linq;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Presenters.ViewModel;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public class PachinkoSideBoardPresenter : PresenterBase<IPachinkoSideBoardView>
    {
        private readonly PachinkoBallModel _nextBallToDrop;
        private readonly string _boardType;

        public PachinkoSideBoardPresenter(
            PresenterParameters parameters, PachinkoGameModel gameModel) : base(parameters)
        {
            _nextBallToDrop = gameModel.Balls.FirstOrDefault(model => !model.Dropped);
            _boardType = gameModel.BoardType;
            View.Opened += OnPopupOpened;
        }

        private void OnPopupOpened()
        {
            if (_boardType == "pachinko-classic")
            {
                if (_nextBallToDrop == null)
                {
                    View.ShowGreenLinesStart();
                    return;
                }

                // On the classic board, a next ball of any type other than Green or Red shows no
                // line effect.
                switch (_nextBallToDrop.Type)
                {
                    case BallType.Green: View.ShowGreenLinesStart();
                        break;
                    case BallType.Red: View.ShowRedLinesStart();
                        break;
                }

                return;
            }
            
            View.ShowYellowLinesStart();
        }

        protected override void OnViewDispose()
        {
            View.Opened -= OnPopupOpened;
            base.OnViewDispose();
        }
    }
}
