/*
 * Title view of a feed item: it sets the title text, or a bonus or loading text, and exposes a
 * frame pulse and a progress bar node. It declares its own ModelUpdated event rather than deriving
 * from the base item view contract.
 */
using System;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.Presenters.Presenter;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.NewsFeed.Presenter.Contract.Item
{
    public interface INewsFeedItemTitleView : IPresenterView
    {
        event Action<NewsFeedItemModelBase> ModelUpdated;

        IFramePulse FramePulse { get; }
        ProgressBarNode Progress { get; }

        void ChangeTitleText(string newText);
        void SetNewsFeedBonusTextToTitle();
        void SetLoadingTextToTitle();
    }
}
