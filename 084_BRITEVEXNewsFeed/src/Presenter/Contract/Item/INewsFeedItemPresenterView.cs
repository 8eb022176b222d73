/*
 * Base contract for feed item views; ModelUpdated passes the item model to its subscribers.
 */
using System;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.NewsFeed.Presenter.Contract.Item
{
    public interface INewsFeedItemPresenterView : IPresenterView
    {
        event Action<NewsFeedItemModelBase> ModelUpdated;
    }
}
