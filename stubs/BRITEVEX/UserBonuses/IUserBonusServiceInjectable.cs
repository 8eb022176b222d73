// Stand-in for the user bonuses framework's injectable bonus service (BRITEVEX.UserBonuses.IUserBonusServiceInjectable):
// the bonus service whose list can also be set from bonuses another service sent (the profile's details), read by
// kinds.
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Frontend.Dto;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.UserBonuses
{
    public interface IUserBonusServiceInjectable : IUserBonusService
    {
        /// <summary>Takes the bonuses as the player's waiting bonuses.</summary>
        Task RefreshInjected(UserBonusDto[] bonuses);

        /// <summary>The waiting bonuses of the kinds (with those another service sent, when asked).</summary>
        IEnumerable<UserBonus> GetBonusesByTypes(BonusTypeId[] bonusTypes, bool includeInjected);
    }
}
