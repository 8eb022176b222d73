/*
 * Drives the recompletion offer popup: it fills the prize text and art, shows the modal and
 * completes with a bool for its caller. Button handlers are wired before the popup shows and
 * unhooked on dispose. "Convert now" completes with the recompletion's result, "later" completes
 * with false, and the info button adds a help child without closing the offer. A failure while
 * loading, showing or recompleting goes to an error child, after which the popup completes with
 * false.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AlbumRecompletion.Recompletion.Analytics;
using BRITEVEX.AlbumRecompletion.Recompletion.ErrorHandling;
using BRITEVEX.AlbumRecompletion.Recompletion.Info.Presenter;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Interactor;
using BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.View;
using BRITEVEX.AlbumRecompletion.Recompletion.Reward.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.Recompletion.RecompletionOffer.Presenter
{
    /// <summary>
    /// The recompletion offer with its total prize: "convert now" recompletes the album and completes with whether
    /// it was recompleted; "later" or closing completes with false; the info button shows how it works on top.
    /// </summary>
    internal class AlbumRecompletionPopupPresenter : PresenterBase<bool>
    {
        private readonly IAlbumRecompletionInteractor _interactor;
        private readonly IAlbumRecompletionView _view;
        private readonly IAlbumRecompletionAnalytics _analytics;
        private readonly IAlbumRecompletionRewardValueFormatter _formatter;
        private readonly IViewContext _viewContext;

        public AlbumRecompletionPopupPresenter(IAlbumRecompletionInteractor interactor,
            IAlbumRecompletionView view,
            IAlbumRecompletionAnalytics analytics,
            IAlbumRecompletionRewardValueFormatter formatter,
            IViewContext viewContext)
        {
            _interactor = interactor;
            _view = view;
            _analytics = analytics;
            _formatter = formatter;
            // The presenter works in its own child context, which it disposes along with itself.
            _viewContext = viewContext.CreateChild();
        }

        protected override Task OnInitialize()
        {
            Subscribe();

            // The art and prize are applied before the modal shows, so the popup opens with its
            // content set; once the modal's task finishes, the chain completes with false.
            return Observable.FromAsync(ApplyPrizeAndAssets)
                .Then(() => _viewContext.ShowModal(_view, DisposeToken))
                .Then(() => Complete(false), DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        protected override void OnDispose()
        {
            Unsubscribe();
            _viewContext.Dispose();
        }

        private async Task<Unit> ApplyPrizeAndAssets()
        {
            // The preview's coin total goes through the same formatter as the reward screen, so
            // 1234567.8 shows as "1,234,567".
            _view.SetTotalPrizeTxt(_formatter.Format(await _interactor.GetTotalCoinsCount()));

            var introContentUrl = await _interactor.GetIntroContentUrl();
            // Each picture and title falls back to the popup's built-in art when the provider
            // gives a null or empty URL; the four lookups run one after another.
            if (string.IsNullOrEmpty(introContentUrl)) _view.SetDefaultIntroContent(); else _view.SetIntroContentUrl(introContentUrl);
            var introTitleUrl = await _interactor.GetIntroTitleUrl();
            if (string.IsNullOrEmpty(introTitleUrl)) _view.SetDefaultIntroTitle(); else _view.SetIntroTitleUrl(introTitleUrl);
            var contentUrl = await _interactor.GetRecompletionContentUrl();
            if (string.IsNullOrEmpty(contentUrl)) _view.SetDefaultContent(); else _view.SetContentUrl(contentUrl);
            var titleUrl = await _interactor.GetRecompletionTitleUrl();
            if (string.IsNullOrEmpty(titleUrl)) _view.SetDefaultTitle(); else _view.SetTitleUrl(titleUrl);
            return Unit.Nothing;
        }

        private void Subscribe()
        {
            _view.RecompleteClicked += OnRecompleteClicked;
            _view.LaterClicked += OnLaterClicked;
            _view.InfoClicked += OnInfoClicked;
        }

        private void Unsubscribe()
        {
            _view.RecompleteClicked -= OnRecompleteClicked;
            _view.LaterClicked -= OnLaterClicked;
            _view.InfoClicked -= OnInfoClicked;
        }

        private void OnRecompleteClicked()
        {
            _analytics.LogEvent(RecompletionEventType.ConvertNow);
            // The interactor's bool becomes the presenter's result, and a failure during the call
            // goes to OnException instead.
            Observable.FromAsync(_interactor.RecompleteAlbum)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        private void OnLaterClicked()
        {
            _analytics.LogEvent(RecompletionEventType.LaterOnPrizes);
            Complete(false);
        }

        private void OnInfoClicked()
        {
            _analytics.LogEvent(RecompletionEventType.HowItWorksOnPrizes);
            // The info presenter is added as a child while the offer stays open.
            AddChild<AlbumRecompletionInfoPresenter>();
        }

        private Task<Unit> OnException(Exception e)
        {
            // The error child is shown first, and the popup completes with false only after it
            // finishes, so a failure ends the offer with false.
            return AddChild<AlbumRecompletionErrorPresenter>()
                .Observe()
                .Then(() => Complete(false), DisposeToken);
        }
    }
}
