/*
 * Resolves an event's album id: the album of the first ace card among the cards, falling back to
 * the event's first affected album.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Common.Helper
{
    public static class AlbumTools
    {
        public static int GetAlbumId(
            CardsReceivedEventArgs eventArgs,
            IEnumerable<CardState> cards)
        {
            return cards.FirstOrDefault(x => x.IsAceCard)?.Config.AlbumId ?? eventArgs.AffectedAlbums[0];
        }
    }
}
