/*
 * Drives the popup where the player picks up to five duplicate cards to gift. It subscribes to
 * view events, loads the tradable cards and fills the view, preselecting the card named in the
 * shared gift context. It then shows the view modally. Clicks toggle a card's selection, and Send
 * completes the presenter with the selected card ids. Closing the modal, finding no tradables or
 * hitting an error completes it with an empty array. The modal is shown in a child view context,
 * which is disposed along with the view event handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Interactor;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Model;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View.ViewData;
using BRITEVEX.SlotoCardsV2.API.SendGift;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Presenter
{
    internal class CardsSendGiftDuplicatesPresenter : PresenterBase<int[]>
    {
        #region Constants

        /// <summary>
        /// Most cards that can be selected at once; further selection clicks only trigger the
        /// view's limit feedback.
        /// </summary>
        private const int CardsSendLimit = 5;

        #endregion

        #region Fields

        private readonly ICardsGiftDuplicatesInteractor _interactor;
        private readonly ICardsSendGiftPopupView _view;
        private readonly ICardsSendGiftViewDataFactory _viewDataFactory;
        private readonly ISendCardGiftContext _context;
        private readonly IViewContext _viewContext;
        /// <summary>
        /// Holds the selected items in click order, and the ids sent at the end follow this order.
        /// </summary>
        private readonly List<CardsSendGiftViewData> _selectedCards;

        #endregion

        #region Properties

        /// <summary>
        /// An equality check is enough because SelectCard is reached only while the count is below
        /// the limit.
        /// </summary>
        private bool SelectionLimitReached => _selectedCards.Count == CardsSendLimit;
        private bool HasSelectedCards => _selectedCards.Any();

        #endregion

        #region Constructors

        public CardsSendGiftDuplicatesPresenter(ICardsGiftDuplicatesInteractor interactor,
                                                ICardsSendGiftPopupView view,
                                                ICardsSendGiftViewDataFactory viewDataFactory,
                                                ISendCardGiftContext context,
                                                IViewContext viewContext)
        {
            _interactor = interactor;
            _view = view;
            _viewDataFactory = viewDataFactory;
            _context = context;
            // A child context keeps this modal separate from the caller's views and is disposed in
            // OnDispose.
            _viewContext = viewContext.CreateChild();
            _selectedCards = new List<CardsSendGiftViewData>();
        }

        #endregion

        #region PresenterBase

        protected override Task OnInitialize()
        {
            // Handlers are attached before the data loads, so the view is wired before the modal
            // appears.
            Subscribe();

            // If the load or display throws, the error child completes with an empty array. The
            // last Then completes with an empty array after the modal closes, which covers closing
            // without sending.
            Observable.FromAsync(() => _interactor.GetTradableCards(DisposeToken))
                       .Then(InitializeView, DisposeToken)
                       .Then(ShowPopup, DisposeToken)
                       .Catch(OnException, Unit.Nothing, DisposeToken)
                       .Then(_ => Complete(Array.Empty<int>()), DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
            _viewContext.Dispose();
        }

        #endregion

        #region Initialization

        private void InitializeView(CardsTradableInfo tradableInfo)
        {
            // No tradable duplicates ends the flow at once with an empty result.
            if (tradableInfo.IsEmpty)
            {
                Complete(Array.Empty<int>());
                return;
            }

            var data = GenerateViewModels(tradableInfo.CardsToTrade);
            _view.SetData(data);

            // When the context has no selected card, the comparison is against null and matches
            // nothing, so nothing is preselected.
            var selected = data.FirstOrDefault(c => c.CardViewData.CardId == _context.SelectedCardInfo?.SelectedCardId);

            if(selected == null)
                return;

            _selectedCards.Add(selected);
            _view.SelectCard(selected.CardViewData.CardViewData);
        }

        private CardsSendGiftViewData[] GenerateViewModels(IReadOnlyList<CardState> states)
        {
            // -1 stands in for "no preselected card" when the factory computes each item's
            // selected flag.
            return states.Select(c => _viewDataFactory.CreateViewData(c, _context.SelectedCardInfo?.SelectedCardId ?? -1)).ToArray();
        }

        #endregion

        #region Popup

        private async Task<Unit> ShowPopup()
        {
            await _viewContext.ShowModal<Unit, AbstractNode>(_view, DisposeToken);
            return Unit.Nothing;
        }

        #endregion

        #region Event-handling

        private void Subscribe()
        {
            _view.ItemClicked += OnItemClicked;
            _view.SendClicked += OnSendClicked;
        }

        private void Unsubscribe()
        {
            _view.ItemClicked -= OnItemClicked;
            _view.SendClicked -= OnSendClicked;
        }

        private void OnItemClicked(CardsSendGiftItemView item)
        {
            var viewData = item.Data;
            
            // Selection is matched by card id rather than by item instance.
            var selected = _selectedCards.FirstOrDefault(c => c.CardViewData.CardId == viewData.CardViewData.CardId) != null;

            if (selected)
            {
                DeselectCard(item);
            }
            else if (!SelectionLimitReached)
            {
                SelectCard(item);
            }
            else
            {
                _view.LimitTouches();
            }

            // The Send button is re-enabled or disabled after every click, including a click
            // refused by the limit.
            _view.SetSendEnabled(HasSelectedCards);
        }

        private void SelectCard(CardsSendGiftItemView card)
        {
            var viewData = card.Data;
            _view.SelectCard(viewData.CardViewData.CardViewData);
            card.Select();
            _selectedCards.Add(viewData);
        }

        private void DeselectCard(CardsSendGiftItemView card)
        {
            var viewData = card.Data;
            _view.DeselectCard(viewData.CardViewData.CardViewData);
            card.Deselect();
            _selectedCards.Remove(viewData);
        }

        private void OnSendClicked()
        {
            // Guards against a Send click when nothing is selected, so an empty selection never
            // completes through this path.
            if (!HasSelectedCards)
                return;

            Complete(_selectedCards.Select(c => c.CardViewData.CardId).ToArray());
        }

        #endregion

        #region Error-handling

        private void OnException(Exception e)
        {
            AddChild<ErrorPresenter>().Observe().Then(() => Complete(Array.Empty<int>()), DisposeToken);
        }

        #endregion
    }
}
