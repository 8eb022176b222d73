using System.Collections.Generic;
using System.Threading;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.XHunt.Api.Context
{
    /// <summary>The player's bonuses that the hunt looks among for its expired ones ("GetXHuntExpiredBonuses").</summary>
    public partial class XHuntBonusesContext
    {
        public XHuntBonusesContext(IEnumerable<UserBonus> bonuses, CancellationToken stopToken)
        {
            Bonuses = bonuses;
            StopToken = stopToken;
        }

        public IEnumerable<UserBonus> Bonuses { get; }
        public CancellationToken StopToken { get; }
    }
}
