/*
 * View that hosts the content scroll node and exposes the game and the area the scroll should
 * fill.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.NewsFeed.Presenter.Contract
{
    public interface INewsFeedContentScrollView
        : IPresenterView
    {
        Game GetGame { get; }
        Rectangle ContentScrollSize { get; }
        void AddContentScroll(AbstractNode scroll);
    }
}
