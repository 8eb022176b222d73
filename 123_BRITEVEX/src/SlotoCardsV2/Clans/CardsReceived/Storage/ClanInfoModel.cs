/*
 * Holds plain data for a clan's id, logo URL and members, each member with an id, a name and an
 * avatar.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Storage
{
    public class ClanInfoModel
    {
        public string ClanId { get; set; }
        public string ClanLogo { get; set; }
        public IEnumerable<ClanMemberInfoModel> ClanMembers { get; set; }
    }

    public class ClanMemberInfoModel
    {
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string Avatar { get; set; }
    }
}
