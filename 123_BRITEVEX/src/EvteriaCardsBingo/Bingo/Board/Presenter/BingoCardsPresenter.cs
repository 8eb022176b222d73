/*
 * Fills the bingo board with card cells and handles zooming cards in and out. On initialize, and
 * on every later bingo state change, it shows the overlay and prepares external card views for
 * every album on the board. It then builds flat, row-major view data and a cell binding, hands
 * both to the cards view and replaces the completion child. Cell events update each card's look
 * and state and keep zoomed cards drawn above the rest with a growing draw order. An auto-close
 * request from the view completes this presenter once the completion child finishes, if the board
 * context allows it.
 */
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using SF.Common;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.SlotoCardsBingo.API.Model;
using BRITEVEX.SlotoCardsBingo.ErrorHandling.Model;
using BRITEVEX.SlotoCardsBingo.ErrorHandling.Presenter;
using BRITEVEX.SlotoCardsBingo.Analytics;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Context;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.Interactor;
using BRITEVEX.SlotoCardsBingo.Bingo.Board.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.View;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Presenter;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.Viper;
using Monosyne;
using Monosyne.MVC;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Board.Presenter
{
    public class BingoCardsPresenter : PresenterBase
    {
        /// <summary>
        /// Draw order given to the first zoomed card; later zooms count up from here so each newer
        /// zoom draws above older ones.
        /// </summary>
        private const int DefaultHightPriorityOrder = 1000;
        private const int DefaultOrder = 0;
        
        private readonly IBingoCardsView _cardsView;
        private readonly IBingoCardsInteractor _interactor;
        private readonly SF.Common.View.IOverlay _overlay;
        private readonly IBingoCardBindingFactory _cardBindingFactory;
        private readonly IBingoAnalytics _analytics;
        private readonly IBingoBoardContext _bingoBoardContext;
        private readonly IExternalCardViewManager _externalCardViewManager;
        
        private BingoCompletionPresenter _completionPresenter;
        /// <summary>
        /// Next draw order to hand out to a zooming card; raised on each zoom and stepped back only
        /// in OnCardZoomOut.
        /// </summary>
        private int _highPriorityOrder = DefaultHightPriorityOrder;

        private BoardSize CurrentBoardSize
        {
            get { return _interactor.CurrentBoard.Size; }
        }
        
        public BingoCardsPresenter(IBingoCardsView cardsView, IBingoCardsInteractor interactor,
            SF.Common.View.IOverlay overlay, IBingoCardBindingFactory cardBindingFactory, IBingoAnalytics analytics,
            IBingoBoardContext bingoBoardContext, IExternalCardViewManager externalCardViewManager)
        {
            _cardsView = cardsView;
            _interactor = interactor;
            _overlay = overlay;
            _cardBindingFactory = cardBindingFactory;
            _analytics = analytics;
            _bingoBoardContext = bingoBoardContext;
            _externalCardViewManager = externalCardViewManager;
        }

        protected override Task OnInitialize()
        {
            // The current state is applied directly before subscribing, so the board is built at
            // once rather than waiting for the next change.
            OnBingoStateChanged(_interactor.BingoState.Value);
            Subscribe();
            return Task.FromResult(Unit.Nothing);
        }
        
        protected override void OnDispose()
        {
            Unsubscribe();
        }
        
        private void OnBingoStateChanged(BingoState state)
        {
            BingoBoardState boardState = _interactor.CurrentBoard;
            // A null board is skipped here; BingoBoardPresenter completes in that case.
            if (boardState != null)
            {
                _overlay.ShowOverlay();
                // Views are built only after the external card views for the board's albums are
                // prepared; a failure in either step goes to ErrorFlow.
                Observable.FromAsync(() => InitializeEvteriaCards(boardState))
                    .Then(_ => InitializeView(boardState), DisposeToken)
                    .Catch(OnException, DisposeToken);
            }
        }

        private Task<Unit> OnException(System.Exception exception)
        {
            return ErrorFlow();
        }

        private void OnItemViewDataChanged(IBingoCellView cellView, BingoCardViewData data)
        {
            // The cell's card view is set up for this card each time its data changes, so a reused
            // cell shows the card it is now bound to.
            _externalCardViewManager.SetupCardView(cellView.BingoCardView, data.CellInfo.CardId,
                ExternalCardAvailability.RestrictedPromo, true);
            
            // Only active cards show as collected; every other status shows as available.
            BingoCellViewState state =
                data.CellInfo.Status == BingoCardStatus.Active
                    ? BingoCellViewState.Collected
                    : BingoCellViewState.Available;
            cellView.SetState(state);

            // Highlight is only switched on here; this method never switches it off.
            if (_interactor.IsSpecial(data.CellInfo))
                cellView.HighLightOn();
        }
        
        private Task<bool> InitializeEvteriaCards(BingoBoardState boardState)
        {
            // Album ids are gathered from every cell and deduplicated, so each album is prepared
            // once however many of its cards are on the board.
            int[] ids = boardState.Rows.SelectMany(x => x.Items.Select(c => c.AlbumId)).Distinct().ToArray();
            return _externalCardViewManager.Initialize(ids);
        }

        private void InitializeView(BingoBoardState boardState)
        {
            WrappedListModel<BingoCardViewData> dataModel = CreateViewData(boardState);
            
            DataViewBinding binding = CreateViewBinding();
            _cardsView.SetCards(dataModel, binding, boardState.Size);
            
            // The old completion child is removed before a new one is added, so a rebuild after a
            // state change keeps only one.
            if (_completionPresenter != null)
                TryRemoveChild(_completionPresenter);
            _completionPresenter = AddChild<BingoCompletionPresenter>();
            _overlay.HideOverlay();
        }

        private WrappedListModel<BingoCardViewData> CreateViewData(BingoBoardState boardState)
        {
            BoardSize boardSize = boardState.Size;
            BingoCardViewData[] viewData = boardState.Rows.SelectMany(r => r.Items.Select(i =>
            {
                // Each item gets a flat row-major index, e.g. with 5 columns the item at row 2,
                // position 3 gets 2 * 5 + 3 = 13; OnCellClicked relies on this to find the top and
                // bottom rows.
                int rowIndex = boardState.Rows.IndexOf(r);
                int cellIndex = r.Items.IndexOf(i);
                int index = rowIndex * boardSize.ColumnsCount + cellIndex;
                return new BingoCardViewData(i, index);
            })).ToArray();
            
            return new WrappedListModel<BingoCardViewData>(viewData, boardSize.ColumnsCount);
        }
        
        private DataViewBinding CreateViewBinding()
        {
            // Handlers are attached when a cell is created and detached when it is destroyed, so
            // destroyed cells stop calling into this presenter.
            return _cardBindingFactory.CreateBinding(
                () => _externalCardViewManager.CreateCardView(),
                itemView =>
                {
                    itemView.OnDataChanged += OnItemViewDataChanged;
                    itemView.Clicked += OnCellClicked;
                    itemView.ZoomOut += OnCardZoomOut;
                },
                itemView =>
                {
                    itemView.OnDataChanged -= OnItemViewDataChanged;
                    itemView.Clicked -= OnCellClicked;
                    itemView.ZoomOut -= OnCardZoomOut;
                },
                _interactor.CurrentBoard.Size);
        }

        private Task<Unit> ErrorFlow()
        {
            _overlay.HideOverlay();
            _analytics.LogBingoError(BingoErrorType.LoadBoard);
            return AddChild<BingoUnavailableErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken)
                .Select(() => Unit.Nothing, DisposeToken);
        }

        private void OnCellClicked(IBingoCellView cellView)
        {
            BingoCardViewData data = cellView.Data;
            // Clicking an already zoomed card does nothing, so it never takes a second draw order.
            if (data.Zoomed)
                return;
            
            data.Zoomed = true;
            cellView.DrawOrder = _highPriorityOrder;
            cellView.HideStarView(true);

            // On a 5 by 5 board indices 0 to 4 zoom as Top, 20 to 24 as Bottom and the rest as
            // Center; on a single-row board the top check comes first, so every cell zooms as Top.
            int topRowCount = CurrentBoardSize.ColumnsCount;
            int bottomRowStartIndex = CurrentBoardSize.ColumnsCount * (CurrentBoardSize.RowsCount - 1);

            BingoCardZoomType zoomType;
            if (cellView.Data.Index < topRowCount)
                zoomType = BingoCardZoomType.Top;
            else if (cellView.Data.Index >= bottomRowStartIndex)
                zoomType = BingoCardZoomType.Bottom;
            else
                zoomType = BingoCardZoomType.Center;
            
            cellView.Zoom(zoomType);

            // The counter rises after each zoom, so two cards zoomed in turn get 1000 and then
            // 1001.
            _highPriorityOrder++;
        }

        private void OnCardZoomOut(IBingoCellView cellView)
        {
            cellView.Data.Zoomed = false;
            
            cellView.HideStarView(false);

            // The counter steps back only when the card zooming out was the latest one zoomed and not
            // the first, so cards still zoomed keep orders below the next one handed out.
            int lastPriorityOrder = _highPriorityOrder - 1;

            // With cards at 1000 and 1001 the counter is 1002; the 1001 card zooming out steps it
            // back to 1001, while the 1000 card zooming out leaves it unchanged. A lone card at
            // 1000 also leaves the counter at 1001.
            if (cellView.DrawOrder == lastPriorityOrder && cellView.DrawOrder != DefaultHightPriorityOrder)
                _highPriorityOrder = lastPriorityOrder;
            
            // The draw order is reset only after the comparison above, which needs the card's
            // zoomed order.
            cellView.DrawOrder = DefaultOrder;
        }

        private void OnAutoCloseRequested()
        {
            // Auto-close is ignored until a completion child exists and the board context allows
            // it; this presenter then completes once that child finishes.
            if (_completionPresenter != null && _bingoBoardContext.AllowAutoClose)
                _completionPresenter.Observe().Then(Complete, DisposeToken);
        }

        private void Subscribe()
        {
            _interactor.BingoState.ValueChanged += OnBingoStateChanged;
            _cardsView.AutoCloseRequest += OnAutoCloseRequested;
        }
        
        private void Unsubscribe()
        {
            _interactor.BingoState.ValueChanged -= OnBingoStateChanged;
            _cardsView.AutoCloseRequest -= OnAutoCloseRequested;
        }
    }
}
