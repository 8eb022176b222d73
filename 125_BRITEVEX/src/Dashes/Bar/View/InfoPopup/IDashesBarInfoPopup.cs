/*
 * Declares an info popup built from image pages and controls, shown by page number and reporting
 * swipes; the control type lists exact page, left and right.
 */
using System;
using Monosyne.Input;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.InfoPopup
{
    public enum DashesInfoControlType
    {
        ExactPage,
        Left,
        Right
    }

    public interface IDashesBarInfoPopup : IPresenterView
    {
        event Action<SwipeDirection> Swipe;
        void AddPage(int page, System.IO.Stream image);
        void AddControl(DashesInfoControl control);
        void ShowPage(int currentPage);
    }
}
