/*
 * Base for news feed presenters driven by a shared NewsFeedScrollHandler: it subscribes to page
 * changes on construction, forwards each new page to ScrollToPage with easing, and unsubscribes
 * when the view is disposed.
 */
using SF.Common.View;
using BRITEVEX.NewsFeed.Presenter.Scroll;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.NewsFeed.Presenter
{
    public abstract class NewsFeedScrollPresenterBase<T> : PresenterBase<T> where T : class, IPresenterView
    {
        protected readonly NewsFeedScrollHandler ScrollHandler;
        protected readonly NewsFeedAutoScrollHandler AutoScrollHandler;

        protected NewsFeedScrollPresenterBase(PresenterParameters parameters, NewsFeedScrollHandler scrollHandler, NewsFeedAutoScrollHandler autoScrollHandler) : base(parameters)
        {
            ScrollHandler = scrollHandler;
            ScrollHandler.CurrentPageChanged += OnCurrentPageChanged;
            AutoScrollHandler = autoScrollHandler;
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            ScrollHandler.CurrentPageChanged -= OnCurrentPageChanged;
        }

        private void OnCurrentPageChanged(int page)
        {
            ScrollToPage(page);
        }

        /// <summary>
        /// Implementations move their content to the given page; passing false for ease asks for an
        /// instant jump.
        /// </summary>
        protected abstract void ScrollToPage(int page, bool ease = true);
    }
}
