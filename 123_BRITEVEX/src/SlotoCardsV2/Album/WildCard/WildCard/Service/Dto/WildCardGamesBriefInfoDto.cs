/*
 * List of brief game entries, each holding only an id; Games starts empty, not null.
 */
using Core.Utils;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service.Dto
{
    internal class WildCardGamesBriefInfoDto
    {
        public WildCardGameBriefInfoDto[] Games = Array<WildCardGameBriefInfoDto>.Empty;
    }

    internal class WildCardGameBriefInfoDto
    {
        public string GameId;
    }
}
