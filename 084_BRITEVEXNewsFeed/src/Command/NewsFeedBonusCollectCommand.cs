/*
 * Collects the news feed regular bonus and returns the coins it paid out. Execute takes the bonus
 * id from the model. When the model has none, it first claims the bonus over the
 * RegularBonusEventBus to get an id. CollectBonus then hands that id to the user bonus service and
 * sums the coin SKUs of the result.
 */
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model;


namespace BRITEVEX.NewsFeed.Command
{
    public class NewsFeedBonusCollectCommand
    {
        private readonly IUserBonusService   _bonusService;
        private readonly GenericCommandProxy _commandProxy;

        public NewsFeedBonusCollectCommand(IUserBonusService bonusService, GenericCommandProxy commandProxy)
        {
            _bonusService = bonusService;
            _commandProxy = commandProxy;
        }

        public async Task<double> Execute(NewsFeedRegularBonusModel model)
        {
            var bonusId = model.BonusId;
            if (string.IsNullOrEmpty(bonusId))
            {
                bonusId = await _commandProxy
                    .Execute<string, Bonuses.API.Models.BonusTypeId>(
                        "RegularBonusEventBus",
                        "ClaimRegularBonus",
                        NewsFeedConsts.NewsRegularBonusId
                    );
            }

            return await CollectBonus(bonusId);
        }
        
        async Task<double> CollectBonus(string bonusId)
        {
            // A null collect result counts as 0 coins.
            var coinSum = (await _bonusService.Collect(bonusId, NewsFeedConsts.NewsRegularBonusId, true))?.GetCoinRewardAmount() ?? 0;
            return coinSum;
        }
    }
}
