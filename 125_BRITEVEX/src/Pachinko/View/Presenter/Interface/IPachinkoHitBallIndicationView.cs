/*
 * Yellow ball indicator with a count, show, hide and an adding animation, a frame pulse, and
 * BallsIndicationUpdateStart as in IPachinkoBallIndicationView.
 */
using Monosyne;
using System;

namespace BRITEVEX.Pachinko.View.Presenter.Interface
{
    public interface IPachinkoHitBallIndicationView : Presenters.Presenter.IPresenterView
    {
        IFramePulse FramePulse { get; }
        event Action BallsIndicationUpdateStart;

        void SetBallCountYellow(int ballCount);
        void ShowYellowBall();
        void HideYellowBall();
        void ShowBallAddingAnimation();
    }
}
