/*
 * Drives the ask popup. It fills the view with the album name, ask limits and set scroll, shows
 * it, and then waits for the user to ask for a card. The ask button runs verify, ask and result
 * check in that order, and the presenter completes after that chain, showing an error child when
 * the ask did not succeed. A selected card id of 0 means nothing is chosen; it disables the ask
 * button and blocks asking. The overlay is shown only while the ask request runs and is hidden on
 * each exit path, including disposal.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.WallTrade.Context;
using BRITEVEX.SlotoCardsV2.WallTrade.Interactor;
using BRITEVEX.SlotoCardsV2.WallTrade.Presenter.Component;
using BRITEVEX.SlotoCardsV2.WallTrade.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Presenter {
    public class SlotoCardsWallAskPopupPresenter : PresenterBase {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoCardsWallAskPopupPresenter));
        
        private readonly IOverlay _overlay;
        private readonly IViewContext _viewContext;
        private readonly ISlotoCardsWallAskContext _context;
        private readonly ISlotoCardsWallAskPopupInteractor _popupInteractor;
        private readonly ISlotoCardsWallTradeScreenPopup _popup;
        private readonly ISlotoCardsWallAskScrollComponent _scrollComponent;

        public SlotoCardsWallAskPopupPresenter(
            ISlotoCardsWallTradeScreenPopup popup,
            IOverlay overlay,
            IViewContext viewContext,
            ISlotoCardsWallAskContext context,
            ISlotoCardsWallAskPopupInteractor popupInteractor,
            ISlotoCardsWallAskScrollComponent scrollComponent) {
            _popup = popup;
            _overlay = overlay;
            _viewContext = viewContext;
            _context = context;
            _popupInteractor = popupInteractor;
            _scrollComponent = scrollComponent;
        }

        protected override Task OnInitialize() {
            // Complete runs only after ShowView's awaited Show call returns.
            Observable.FromAsync(InitializePopup)
                .Then(ShowView, DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch<Unit>(OnException, DisposeToken);
            return CompletedTask;
        }

        private void OnAskClicked() {
            Observable.FromAsync(VerifyCard)
                .Then(DoAsk, DisposeToken)
                .Then(CheckAskResult, DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch<Unit>(OnException, DisposeToken);
        }

        private Task<Unit> InitializePopup() {
            // Subscribed before the view is shown; OnDispose removes it.
            _popup.AskButtonClicked += OnAskClicked;
            _popup.SetAlbumName(_popupInteractor.AlbumName);
            
            UpdateAskLimitation();
            SetupScroll();
            return CompletedTask;
        }

        private void UpdateAskLimitation() {
            // Cool-down milliseconds are formatted with the popup's own text resolvers; the max
            // active requests count is passed unchanged.
            var askTimeLimit = TimeDurationFormatter.FormatDurationFromMilliseconds(_context.FeatureAskModelInfo.CoolDownMillis, _popup.AskDelayTextsResolvers);
            var askAmountLimit = _context.FeatureAskModelInfo.MaxActiveRequests; 
            _popup.UpdateAskLimitation(askTimeLimit, askAmountLimit);
        }

        private void SetupScroll() {
            var hasSetsWithMissedCards = _popupInteractor.HasSetsWithMissedCards;
            _popup.UpdateNoTradableIndicationVisible(!hasSetsWithMissedCards);
            // With no incomplete sets the scroll is never initialized, so no card can be selected
            // and CardSelected never runs.
            if (!hasSetsWithMissedCards) {
                Log.Info("No sets with tradable cards to show.");
                return;
            }

            _scrollComponent.Initialize(_popup, _popupInteractor.Sets);
            _scrollComponent.OnCardSelected += CardSelected;
        }

        private async Task<Unit> ShowView() {
            // When the view context is missing or dead, an error child is shown instead and the
            // chain then proceeds to Complete.
            if (_viewContext == null || !_viewContext.IsAlive) {
                Log.Error("Can not show SlotoCardsWallAskScreenPopup. _viewContext == null || !_viewContext.IsAlive");
                await AddChild<ErrorPresenter>().Observe();
                return Unit.Nothing;
            }

            await _viewContext.Show<Unit, AbstractNode>(_popup, DisposeToken);
            return Unit.Nothing;
        }

        private void CardSelected() {
            var selectedCardId = _scrollComponent.SelectedCardId;
            _popup.UpdateAskButtonStateActive(selectedCardId != 0);
        }

        private Task<bool> VerifyCard() {
            // Guards the ask chain; a false result passes through DoAsk as false, so
            // CheckAskResult then shows the error child.
            if (_scrollComponent.SelectedCardId == 0) {
                Log.Error("Can not ask card, cardId == 0. check logic");
                _overlay.HideOverlay();
                return Task.FromResult(false);
            }

            return Task.FromResult(true);
        }

        private async Task<bool> DoAsk(bool isValidCard) {
            if (!isValidCard) {
                return false;
            }

            _overlay.ShowOverlay();
            return await _popupInteractor.AskSafe(_scrollComponent.SelectedCardId);
        }

        /// <summary>
        /// Hides the overlay first, so it is not left up behind the error child.
        /// </summary>
        private async Task<Unit> CheckAskResult(bool isAskSuccess) {
            _overlay.HideOverlay();
            if (!isAskSuccess) {
                await AddChild<ErrorPresenter>().Observe();
            }

            return Unit.Nothing;
        }

        private Task<Unit> OnException(System.Exception exception) {
            return AddChild<ErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken);
        }

        protected override void OnDispose() {
            // The popup is disposed before its handler is removed; the scroll handler is removed
            // even if SetupScroll never added it, which events allow.
            if (_popup != null) {
                _popup.Dispose();
                _popup.AskButtonClicked -= OnAskClicked;
            }
            _scrollComponent.OnCardSelected -= CardSelected;
            _overlay.HideOverlay();
        }
    }
}
