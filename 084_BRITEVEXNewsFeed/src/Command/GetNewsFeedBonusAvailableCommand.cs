/*
 * Requests the regular bonus with the news feed bonus id from the GetRegularBonus handler on the
 * RegularBonusEventBus through the generic command proxy, and returns the proxy's task without
 * awaiting it, so the caller awaits the RegularBonusModel itself.
 */
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.RegularBonus.API.Model;

namespace BRITEVEX.NewsFeed.Command
{
    public class GetNewsFeedBonusAvailableCommand
    {
        private readonly GenericCommandProxy _commandProxy;

        public GetNewsFeedBonusAvailableCommand(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }
        
        public Task<RegularBonusModel> Execute()
        {
            return _commandProxy.Execute<RegularBonusModel, BonusTypeId>(
                "RegularBonusEventBus",
                "GetRegularBonus",
                NewsFeedConsts.NewsRegularBonusId
            );
        }
    }
}
