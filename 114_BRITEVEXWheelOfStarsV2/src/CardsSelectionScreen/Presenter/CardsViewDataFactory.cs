/*
 * Builds the card-board view data for the selection screen from a CardsModel. Each card model
 * becomes a CardViewData backed by an indicated card view from the external card view manager.
 * Cards are grouped in order into sets of two, and an empty set is added at each end of the list.
 * GetOnlySelectedCardsByViewData reruns the same pairing and padding on the cards of existing view
 * data whose view is not disabled.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter
{
    internal class CardsViewDataFactory : ICardsViewDataFactory
    {
        private readonly IExternalCardViewManager _externalCardViewManager;

        public CardsViewDataFactory(IExternalCardViewManager externalCardViewManager)
        {
            _externalCardViewManager = externalCardViewManager;
        }
        
        public WOSCardsViewData CreateViewData(CardsModel state)
        {
            // A set is closed after every odd index and after the last card, so 5 cards give the
            // sets [0,1], [2,3] and [4]; the capacity Count / 2 + 1 covers that number of sets.
            var boardCardSetViewDatas = new List<CardSetViewData>(state.Cards.Count / 2 + 1);
            var cards = new List<CardViewData>(2);
            for (var i = 0; i < state.Cards.Count; i++)
            {
                cards.Add(CreateCardView(state.Cards[i]));
                if (i % 2 == 0 && i != state.Cards.Count - 1)
                {
                    continue;
                }
                var cardSet = new CardSetViewData(cards);
                cards = new List<CardViewData>(2);
                boardCardSetViewDatas.Add(cardSet);
            }
            // With no cards the loop adds nothing, and the result is just the two empty
            // placeholder sets.
            AddPlaceHoldersData(boardCardSetViewDatas);
            return new WOSCardsViewData(boardCardSetViewDatas);
        }

        private CardViewData CreateCardView(CardModel cardModel)
        {
            var card = _externalCardViewManager.CreateIndicatedCardView();
            _externalCardViewManager.SetupIndicatedCardView(card, cardModel.Id, ExternalCardAvailability.LockableAndVisible, true);
            // A card counts as special when any of its price entries has type Special; an empty
            // price list gives false.
            var isSpecialCard = cardModel.Price.Any(p => p.Type == PriceType.Special);
            return new CardViewData(card, cardModel.Id, cardModel.Amount, cardModel.ChooseForMeAmount, isSpecialCard, cardModel.Price);
        }

        private void AddPlaceHoldersData(List<CardSetViewData> data)
        {
            data.Insert(0, new CardSetViewData(new List<CardViewData>(0)));
            data.Add(new CardSetViewData(new List<CardViewData>(0)));
        }

        public WOSCardsViewData GetOnlySelectedCardsByViewData(WOSCardsViewData viewData)
        {
            // Cards are taken in order from every set, including the placeholder sets, which hold
            // none. Only cards whose IsViewDisabled is false are kept, and the same CardViewData
            // objects are regrouped rather than rebuilt.
            var cardsViewData = new List<CardViewData>();
            foreach (var cardSet in viewData.SetsViewData)
            {
                foreach (var card in cardSet.ItemsData)
                {
                    if (!card.IsViewDisabled)
                    {
                        cardsViewData.Add(card);
                    }
                }
            }
            
            var boardCardSetViewDatas = new List<CardSetViewData>(cardsViewData.Count / 2 + 1);
            var cards = new List<CardViewData>(2);
           
            for (var i = 0; i < cardsViewData.Count; i++)
            {
                cards.Add(cardsViewData[i]);
                if (i % 2 == 0 && i != cardsViewData.Count - 1)
                {
                    continue;
                }
                var cardSet = new CardSetViewData(cards);
                cards = new List<CardViewData>(2);
                boardCardSetViewDatas.Add(cardSet);
            }
            AddPlaceHoldersData(boardCardSetViewDatas);
            return new WOSCardsViewData(boardCardSetViewDatas);
        }
    }
}
