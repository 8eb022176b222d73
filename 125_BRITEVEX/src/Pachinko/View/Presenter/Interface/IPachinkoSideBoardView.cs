/*
 * Side board view that starts green, red or yellow line effects and raises Opened.
 */
using BRITEVEX.Presenters.Presenter;
using System;

namespace BRITEVEX.Pachinko.View.Presenter.Interface
{
    public interface IPachinkoSideBoardView : IPresenterView
    {
        event Action Opened;
        void ShowGreenLinesStart();
        void ShowRedLinesStart();
        void ShowYellowLinesStart();
    }
}
