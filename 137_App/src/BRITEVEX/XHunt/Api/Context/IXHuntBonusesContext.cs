using System.Collections.Generic;
using System.Threading;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.XHunt.Api.Context
{
    /// <summary>The bonuses among which the hunt looks for its expired ones ("GetXHuntExpiredBonuses").</summary>
    public interface IXHuntBonusesContext
    {
        IEnumerable<UserBonus> UserBonuses { get; }
        CancellationToken Token { get; }
    }

    public partial class XHuntBonusesContext : IXHuntBonusesContext
    {
        IEnumerable<UserBonus> IXHuntBonusesContext.UserBonuses => Bonuses;
        CancellationToken IXHuntBonusesContext.Token => StopToken;
    }
}
