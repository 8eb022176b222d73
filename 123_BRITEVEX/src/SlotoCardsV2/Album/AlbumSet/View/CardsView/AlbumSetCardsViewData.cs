/*
 * Bundles the cards of one album set for display: a list of regular card items and one separate
 * ace card, both set in the constructor and exposed through get-only properties.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemView;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView
{
    public class AlbumSetCardsViewData
    {
        public AlbumSetCardsViewData(List<AlbumSetItemViewData> regularCards, AlbumSetItemViewData aceCard)
        {
            RegularCards = regularCards;
            AceCard = aceCard;
        }

        public List<AlbumSetItemViewData> RegularCards { get; }

        public AlbumSetItemViewData AceCard { get; }
    }
}
