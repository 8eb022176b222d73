/*
 * Refreshes the user's bonuses and returns those of the XHunt chase bonus type whose bonus info
 * names the given chase id. The refresh is awaited first so the filter runs over current data. The
 * result is a new list, empty when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.XHunt;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.XHunt.Common.Command
{
    public class XHuntGetBonusesCommand : IXHuntGetBonusesCommand
    {
        private readonly IUserBonusService _userBonusService;

        public XHuntGetBonusesCommand(IUserBonusService userBonusService)
        {
            _userBonusService = userBonusService;
        }

        public async Task<List<UserBonus>> Execute(string chaseId)
        {
            await _userBonusService.Refresh();
            return _userBonusService.GetBonuses(BonusTypeId.XHuntChase)
                .Where(b => b.GetBonusInfo<XHuntBonusInfo>().chaseId == chaseId)
                .ToList();
        }
    }
}
