/*
 * Item view that shows or hides a timer and sets its text from the remaining TimeSpan.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.NewsFeed.Presenter.Contract.Item
{
    public interface INewsFeedTimerView : INewsFeedItemPresenterView, IPresenterView
    {
        void ShowTimer();
        void HideTimer();
        void SetTimerText(TimeSpan timeToFinish);
    }
}
