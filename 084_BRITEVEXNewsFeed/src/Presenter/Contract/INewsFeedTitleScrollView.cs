using System;
using Monosyne;
using Monosyne.Scene.V3;
using SM.Presenters.Presenter;

namespace BRITEVEX.NewsFeed.Presenter.Contract
{
    public interface INewsFeedTitleScrollView : IPresenterView
    {
        /// <summary>
        /// Raised when the popup starts to close.
        /// </summary>
        event Action PopupClosing;
        
        Game GetGame { get; }
        Rectangle TitleScrollSize { get; }
        void AddTitleScroll(AbstractNode scroll);
    }
}
