/*
 * Item view with a read more button and a link button that opens, closes and hides extra text.
 * SetReadMoreContent fills in the text, link title and link visibility for a given size and
 * returns a Size. ReadMorePosition, the content height and the closed button position are used to
 * place the button.
 */
using BRITEVEX.Presenters.Presenter;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.NewsFeed.Presenter.Contract.Item
{
    public interface INewsFeedReadMoreView : INewsFeedItemPresenterView, IPresenterView
    {
        WidgetNode ReadMoreButton { get; }
        WidgetNode LinkButton { get; }
        float ReadMorePosition { get; set; }
        
        void Show();
        void Hide();
        void ShowReadMoreContent();
        void CloseReadMoreContent();
        void HideReadMoreContent();
        float ReadMoreContentHeight();
        float ReadMoreButtonClosedPosition();
        Size SetReadMoreContent(string readMoreText, string linkTitle, bool isLinkVisible, Size size);
    }
}
