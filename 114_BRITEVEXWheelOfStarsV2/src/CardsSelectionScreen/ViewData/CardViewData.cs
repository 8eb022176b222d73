/*
 * View data for one card. It holds the external card view, id, superstar flag and prices, plus
 * mutable Amount, ChooseForMeAmount and Counter values. OriginalAmount keeps the amount given at
 * construction, so it stays fixed while Amount is changed. Dispose disposes the card view, so this
 * object owns it.
 */
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using System;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData
{
    public class CardViewData : ICardViewData, ICardData, IDisposable
    {
        public IExternalCardView CardView { get; }
        public int Id { get; }
        public int Amount { get; set; }
        public int ChooseForMeAmount { get; set; }
        public bool IsSuperstar { get; }
        public PriceModel[] Price { get; }
        public bool IsViewDisabled { get; internal set; }
        public int OriginalAmount { get; }
        public int Counter { get; set; }

        public CardViewData(IExternalCardView cardView, int id, int amount, int chooseForMeAmount, bool isSuperstar, PriceModel[] price)
        {
            CardView = cardView;
            Id = id;
            Amount = amount;
            ChooseForMeAmount = chooseForMeAmount;
            OriginalAmount = amount;
            IsSuperstar = isSuperstar;
            Price = price;
        }

        public void Dispose()
        {
            CardView.Dispose();
        }
    }
}
