/*
 * Shows a terms link for an in-app item only when the message's TosUrl passes UriUtil.IsValidUrl,
 * and opens that URL in the browser on click. Each update first hides the link and clears the
 * stored URL. An empty URL leaves the link hidden silently, while a non-empty invalid one is also
 * logged as an error together with the message title.
 */
using Core.Http;
using SF.Common.Env;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.NewsFeed.Presenter.Item
{
    public class NewsFeedTermsPresenter : PresenterBase<INewsFeedTermsView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("NewsFeedVideoContentPresenter");
        private readonly IBrowser _browser;

        /// <summary>
        /// URL last accepted by ModelUpdated; empty when the current item has none.
        /// </summary>
        private string _url = string.Empty;

        public NewsFeedTermsPresenter(PresenterParameters parameters, IBrowser browser) : base(parameters)
        {
            _browser = browser;

            View.ModelUpdated += ModelUpdatedDecorate;
            View.TermsClicked += ViewOnTermsClicked;
        }

        private void ModelUpdatedDecorate(NewsFeedItemModelBase model)
        {
            ModelUpdated(model as NewsFeedInAppItemModel);
        }

        private void ViewOnTermsClicked()
        {
            // The stored URL is checked again, so a click without an accepted URL does nothing.
            if (UriUtil.IsValidUrl(_url))
            {
                _browser.BrowseUri(_url);
            }
        }

        private void ModelUpdated(NewsFeedInAppItemModel model)
        {
            View.HideTerms();

            _url = string.Empty;

            string url = model.MessageModel.Data.TosUrl;

            if (UriUtil.IsValidUrl(url))
            {
                _url = url;
                View.ShowTerms();
            }
            else if (!string.IsNullOrEmpty(url))
            {
                Log.Error($"Setting invalid url: {url} for inApp with title {model.MessageModel.Data.Title}");
            }
        }

        protected override void OnViewDispose()
        {
            View.ModelUpdated -= ModelUpdatedDecorate;
            View.TermsClicked -= ViewOnTermsClicked;

            base.OnViewDispose();
        }
    }
}
