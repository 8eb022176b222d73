using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor;
using BRITEVEX.SlotoCardsV2.Album.History.Popup.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.History.Loading.Presenter
{
    /// <summary>
    /// Shows the history popup over its background until the player closes it.
    /// </summary>
    internal class CardsHistoryPopupPresenter : PresenterBase
    {
        private readonly ICardsHistoryInteractor _interactor;
        private readonly ICardsHistoryPopupView _view;
        private readonly IViewContext _viewContext;

        public CardsHistoryPopupPresenter(ICardsHistoryInteractor interactor, ICardsHistoryPopupView view, IViewContext viewContext)
        {
            _interactor = interactor;
            _view = view;
            _viewContext = viewContext;
        }

        protected override async Task OnInitialize()
        {
            _view.SetBackgroundUrl(_interactor.GetBacksroundUrl());
            await _viewContext.ShowModal(_view, DisposeToken);
            Complete();
        }

        protected override void OnDispose()
        {
        }
    }
}
