/*
 * Drives the bingo board screen from loading to close. On initialize it subscribes to bingo state
 * changes, shows the overlay and asks the interactor to refresh its state. It then either shows
 * the welcome presenter first or goes straight to the board modal and its child presenters. Any
 * failure while loading routes into a shared error flow. While the modal is up, a later state
 * change can add the expired popup, and a state with no current board completes the presenter.
 */
using System;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.SlotoCardsBingo.ErrorHandling.Model;
using BRITEVEX.SlotoCardsBingo.ErrorHandling.Presenter;
using BRITEVEX.SlotoCardsBingo.Analytics;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Presenter.Dto;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Expired.Presenter;
using BRITEVEX.SlotoCardsBingo.Bingo.Welcome.Presenter;
using BRITEVEX.Viper;
using Monosyne;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Presenter
{
    public class BingoBoardPresenter : PresenterBase
    {
        private readonly SF.Common.UI.IViewContext _viewContext;
        private readonly IBingoView _bingoView;
        private readonly IBingoBoardInteractor _interactor;
        private readonly SF.Common.View.IOverlay _overlay;
        private readonly IBingoAnalytics _analytics;

        /// <summary>
        /// Set only once the board modal has been shown, so state changes during loading or the
        /// welcome step never add the expired popup.
        /// </summary>
        private bool _isPopupShown;
        
        public BingoBoardPresenter(SF.Common.UI.IViewContext viewContext, IBingoView bingoView,
            IBingoBoardInteractor interactor, SF.Common.View.IOverlay overlay,
            IBingoAnalytics analytics)
        {
            _viewContext = viewContext;
            _bingoView = bingoView;
            _interactor = interactor;
            _overlay = overlay;
            _analytics = analytics;
        }

        protected override Task OnInitialize()
        {
            // Subscribing before the refresh means state changes raised while loading are seen
            // too; a null board at that point completes the presenter at once.
            Subscribe();
            return UpdateState();
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        private Task UpdateState()
        {
            _overlay.ShowOverlay();
            
            // Only a failure in the refresh or in the follow-up check reaches the Catch, which
            // hands off to ErrorFlow.
            return Observable.FromAsync(() => _interactor.UpdateState()).Then(s => OnStateUpdated(), DisposeToken)
                .Catch(OnLoadingException, DisposeToken);
        }

        private Task<Unit> OnStateUpdated()
        {
            return Observable.FromAsync(() => _interactor.IsIntroductionScreenSeen()).Then(prizesAlreadyShown =>
            {
                // The overlay is hidden before either branch, so neither the welcome screen nor
                // the board appears behind it.
                _overlay.HideOverlay();
                
                if (!prizesAlreadyShown)
                {
                    // On a first visit the board waits for the welcome presenter to finish and is
                    // then shown with the intro flag false; return keeps the board from opening
                    // twice.
                    AddChild<BingoWelcomePresenter>().Observe().Then(() => ShowBingoBoard(false), DisposeToken);
                    return;
                }
                
                ShowBingoBoard(true);
            }, DisposeToken);
        }
        
        private void ShowBingoBoard(bool isIntroductionScreenSeen)
        {
            // Closing the modal completes this presenter; setting the flag right after lets
            // OnBingoStateChanged add the expired popup from then on.
            _viewContext.ShowModal(_bingoView, DisposeToken).Then(_ => { Complete(); }, DisposeToken);
            _isPopupShown = true;
            AddChild<BingoBoardBackgroundPresenter, IBingoView>(_bingoView);
            // The info and cards children each complete this presenter when they finish, so
            // whichever finishes first closes the board.
            AddChild<BingoInfoPresenter, BingoInfoPresenterParams>(new BingoInfoPresenterParams
                {
                    IsIntroductionScreenSeen = isIntroductionScreenSeen
                })
                .Observe()
                .Then(Complete, DisposeToken);
            AddChild<BingoCardsPresenter>().Observe().Then(Complete, DisposeToken);
            // The expired popup is shown here for a new board so the user sees it on opening, not
            // only on a later state change.
            if (_interactor.CurrentBoard.IsNew)
            {
                AddChild<BingoExpiredPresenter, BingoExpiredPresenterParams>(new BingoExpiredPresenterParams
                {
                    IsIntroductionScreenSeen = isIntroductionScreenSeen
                });
            }
        }

        private Task<Unit> OnLoadingException(Exception e)
        {
            return ErrorFlow();
        }
        
        private void OnBingoStateChanged(BingoState state)
        {
            // No current board leaves nothing to show, so the presenter ends instead of rendering
            // an empty modal.
            if (_interactor.CurrentBoard == null)
            {
                Complete();
                return;
            }

            // HasChild guards against stacking a second expired popup when several state changes
            // arrive; the flag is always true here because the board is already open.
            if (_isPopupShown && _interactor.CurrentBoard.IsNew && !IsExpiredPopupShown())
            {
                AddChild<BingoExpiredPresenter, BingoExpiredPresenterParams>(new BingoExpiredPresenterParams
                {
                    IsIntroductionScreenSeen = true
                });
            }
        }

        private bool IsExpiredPopupShown()
        {
            return HasChild<BingoExpiredPresenter>();
        }

        private Task<Unit> ErrorFlow()
        {
            _overlay.HideOverlay();
            // The error is logged as a board-load failure, and the presenter completes once the
            // unavailable-error child finishes; Select maps the result to Unit to match the Catch
            // signature.
            _analytics.LogBingoError(BingoErrorType.LoadBoard);
            return AddChild<BingoUnavailableErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken)
                .Select(() => Unit.Nothing, DisposeToken);
        }

        private void Subscribe()
        {
            _interactor.BingoState.ValueChanged += OnBingoStateChanged;
        }
        
        private void Unsubscribe()
        {
            _interactor.BingoState.ValueChanged -= OnBingoStateChanged;
        }
    }
}
