using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using SF.Common.UI;

namespace BRITEVEX.PlayerProfile.API.Interface
{
    /// <summary>
    /// A feature's own collect of its bonuses from the profile's Inbox (for the bonus kinds it names), instead of the
    /// Inbox's collect at the bonus service; null when nothing was collected.
    /// </summary>
    public interface IInboxSpecificCollectBonusCommand
    {
        BonusTypeId[] BonusTypes { get; }

        Task<CollectUserBonusResponse> Execute(UserBonus bonus, IViewContext viewContext, CancellationToken stopToken);
    }
}
