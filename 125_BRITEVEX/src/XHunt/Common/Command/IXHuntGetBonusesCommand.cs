/*
 * Fetches the user bonuses for a chase id as a list, asynchronously and without a cancellation
 * token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.XHunt.Common.Command
{
    public interface IXHuntGetBonusesCommand
    {
        Task<List<UserBonus>> Execute(string chaseId);
    }
}
