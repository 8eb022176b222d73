/*
 * Wraps the duplicate cards available for gifting; IsEmpty is true when the list is null or has no
 * items.
 */
using System.Collections.Generic;
using Linq.Extras;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.Model
{
    internal class CardsTradableInfo
    {
        public IReadOnlyList<CardState> CardsToTrade { get; }

        public bool IsEmpty => CardsToTrade.IsNullOrEmpty();

        public CardsTradableInfo(IReadOnlyList<CardState> cardsToTrade)
        {
            CardsToTrade = cardsToTrade;
        }
    }
}
