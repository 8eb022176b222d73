/*
 * View that hosts the title scroll node; the PopupClosing event tells subscribers the popup is
 * closing.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.NewsFeed.Presenter.Contract
{
    public interface INewsFeedTitleScrollView : IPresenterView
    {
        event Action PopupClosing;
        
        Game GetGame { get; }
        Rectangle TitleScrollSize { get; }
        void AddTitleScroll(AbstractNode scroll);
    }
}
