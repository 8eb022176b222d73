/*
 * Shows a modal confirmation popup for one card and completes with the answer the user gives.
 * OnInitialize starts ShowPopup without waiting for it. ShowPopup puts the card data on the view,
 * shows it as a modal in a child view context and returns the modal's result, which then goes to
 * Complete. The child context is created in the constructor and disposed together with the
 * presenter.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View;
using BRITEVEX.Viper;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter
{
    internal class WildCardConfirmationPresenter : PresenterBase<ConfirmationResult>
    {
        private readonly IWildCardConfirmationView _view;
        private readonly IViewContext _viewContext;
        private readonly CardViewData _cardViewData;

        public WildCardConfirmationPresenter(
            IWildCardConfirmationView view, 
            IViewContext viewContext,
            CardViewData cardViewData)
        {
            _view = view;
            // A child context is used so that OnDispose can dispose what this popup opened without
            // disposing the context passed in.
            _viewContext = viewContext.CreateChild();
            _cardViewData = cardViewData;
        }

        protected override Task OnInitialize()
        {
            // Returns at once, before the modal closes; the result arrives later through Complete,
            // or through OnException if something fails.
            Observable.FromAsync(ShowPopup)
                .Then(Complete, DisposeToken)
                .Catch(OnException,Unit.Nothing, DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }
        
        private async Task<ConfirmationResult> ShowPopup()
        {
            _view.SetData(_cardViewData);
            var result = await _viewContext.ShowModal<ConfirmationResult, AbstractNode>(_view, DisposeToken);
            return result.Result;
        }

        private void OnException(Exception exception)
        {
            // Any failure while showing or awaiting the modal completes as Close, so the caller
            // still gets a result rather than an error.
            Complete(ConfirmationResult.Close);
        }
    }
}
