/*
 * Ball indicator view with green and red counts, colour switches, per-colour set and hide calls,
 * and a BallsIndicationUpdateStart event.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Pachinko.View.Presenter.Interface
{
    public interface IPachinkoBallIndicationView : IPresenterView
    {
        event Action BallsIndicationUpdateStart;

        void SetBallCount(int greenCount, int redCount);
        void ChangeToGreen();
        void ChangeToRed();
        void SetRedBall();
        void SetGreenBall();
        void HideGreen();
        void HideRed();
    }
}
