/*
 * View for the welcome-back text, exposing the glyph map used to draw it.
 */
using Monosyne.Glyph;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.NewsFeed.Presenter.Contract
{
    public interface INewsFeedWelcomeBackView : IPresenterView
    {
        void SetWelcomeText(string text);
        AbstractGlyphMap WelcomeTextGlyphsMap { get; }
    }
}
