/*
 * View that hosts the feed's background scroll node; BackgroundScrollSize gives the area the
 * scroll has to fit.
 */
using Monosyne;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;

namespace BRITEVEX.NewsFeed.Presenter.Contract
{
    public interface INewsFeedBackgroundView
        : IPresenterView
    {
        Game GetGame { get; }
        Rectangle BackgroundScrollSize { get; }

        void AddBackgroundScroll(AbstractNode scroll);
    }
}
