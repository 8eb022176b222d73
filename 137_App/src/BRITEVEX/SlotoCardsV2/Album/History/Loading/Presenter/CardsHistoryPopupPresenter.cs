/*
 * Opens the cards history popup. It sets the background, loads the album's history state, and
 * fills the table with one view data per received card. It then shows the popup modally and
 * completes once the popup closes.
 */
using System.Linq;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.SlotoCardsV2.Album.Common.View.TableView;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.View;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.View.ViewData;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.History.Loading.Presenter
{
    /// <summary>
    /// Shows the history popup over its background, its table filled with the cards received, until the player closes it.
    /// </summary>
    internal class CardsHistoryPopupPresenter : PresenterBase
    {
        private readonly ICardsHistoryInteractor _interactor;
        private readonly ICardsHistoryPopupView _view;
        private readonly ICardsHistoryTableView _tableView;
        private readonly ICardHistoryViewDataFactory _viewDataFactory;
        private readonly IViewContext _viewContext;

        public CardsHistoryPopupPresenter(ICardsHistoryInteractor interactor, ICardsHistoryPopupView view, ICardsHistoryTableView tableView,
            ICardHistoryViewDataFactory viewDataFactory, IViewContext viewContext)
        {
            _interactor = interactor;
            _view = view;
            _tableView = tableView;
            _viewDataFactory = viewDataFactory;
            _viewContext = viewContext;
        }

        protected override async Task OnInitialize()
        {
            // Set before the state request, so the background URL is already in place while the
            // history loads.
            _view.SetBackgroundUrl(_interactor.GetBacksroundUrl());
            var state = await _interactor.GetAlbumHistoryState();
            // The table is filled before ShowModal so the popup opens with its rows; each card
            // model goes through the view data factory in order.
            _tableView.SetData(state.CardModels.Select(_viewDataFactory.CreateViewData).ToArray());
            // Waits until the modal closes or DisposeToken cancels; Complete runs only after this
            // returns.
            await _viewContext.ShowModal(_view, DisposeToken);
            Complete();
        }

        protected override void OnDispose()
        {
        }
    }
}
