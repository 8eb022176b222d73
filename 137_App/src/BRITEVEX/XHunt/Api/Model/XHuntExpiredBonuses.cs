using System.Collections.Generic;

namespace BRITEVEX.XHunt.Api.Model
{
    /// <summary>The hunt's answer to "GetXHuntExpiredBonuses": the player's hunt bonuses whose hunt has ended.</summary>
    public class XHuntExpiredBonuses
    {
        public List<XHuntUserBonusInfo> ExpiredBonuses { get; set; } = new List<XHuntUserBonusInfo>();
    }
}
