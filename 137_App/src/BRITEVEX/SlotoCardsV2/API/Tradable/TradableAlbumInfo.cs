using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.SlotoCardsV2.API.Tradable
{
    /// <summary>
    /// An album with cards the player may give away ("BRITEVEX.SlotoCardsV2"/"GetTradableInfo" answers them): its id,
    /// and with the cards' info its name and its tradable cards.
    /// </summary>
    public class TradableAlbumInfo
    {
        public int Id { get; }
        public string Name { get; }
        public TradableCardInfo[] Cards { get; }

        public TradableAlbumInfo(int id, string name = null, IEnumerable<TradableCardInfo> cards = null)
        {
            Id = id;
            Name = name;
            Cards = cards?.ToArray() ?? new TradableCardInfo[0];
        }
    }
}
