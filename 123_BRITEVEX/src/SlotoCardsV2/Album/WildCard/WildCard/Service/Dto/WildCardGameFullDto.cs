/*
 * Data shapes for one wild card game's full info. It holds an optional expiry in milliseconds,
 * wedges with typed rewards that each carry a sku id and value, and the ids of the albums the game
 * affects.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service.Dto
{
    internal class WildCardGameFullDto
    {
        public string GameId;
    	public long? ExpiredAfterMs;
        public WildCardWedgeDto[] Wedges;
        public WildCardGameAlbumsInfoDto Info;
    }

    internal class WildCardWedgeDto
    {
        public int WedgeId;
        public WildCardWedgeRewardDto[] Rewards;
    }

    internal class WildCardWedgeRewardDto
    {
        public string Type;
        public WildCardDetailedWedgeInfoDto Info;
    }

    internal class WildCardDetailedWedgeInfoDto
    {
        public int SkuId;
    	public int SkuValue;
    }

    internal class WildCardGameAlbumsInfoDto
    {
        /// <summary>
        /// Starts as an empty array, so it is not null unless a null is assigned.
        /// </summary>
        public int[] AffectedAlbums = Array.Empty<int>();
    }
}
