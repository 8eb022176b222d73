using System.Collections.Generic;

namespace BRITEVEX.XHunt.Api.Model
{
    /// <summary>The hunt's answer to "GetXHuntExpiredBonuses": the player's hunt bonuses whose hunt has ended.</summary>
    public class XHuntExpiredBonuses
    {
        public XHuntExpiredBonuses()
        {
        }

        public XHuntExpiredBonuses(List<XHuntUserBonusInfo> expiredBonuses)
        {
            ExpiredBonuses = expiredBonuses;
        }

        public List<XHuntUserBonusInfo> ExpiredBonuses { get; set; } = new List<XHuntUserBonusInfo>();
    }
}
