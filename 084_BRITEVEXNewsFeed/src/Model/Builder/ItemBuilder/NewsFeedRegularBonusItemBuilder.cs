/*
 * Builds the regular bonus item either from the decorator's own data or from a freshly refreshed
 * daily bonus. While the bonus is on cooldown, it refreshes the user bonus service. If a
 * DailyBonusV2 bonus then exists, it returns a not-on-cooldown item carrying that bonus's id and
 * coin amount. In every other case it returns an item with an empty bonus id, the decorator's coin
 * amount and the cooldown flag.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.NewsFeed.Decorator;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;

namespace BRITEVEX.NewsFeed.Model.Builder.ItemBuilder
{
    public class NewsFeedRegularBonusItemBuilder : INewsFeedRegularBonusItemBuilder
    {
        private readonly IUserBonusService _userBonusService;
        
        public NewsFeedRegularBonusItemBuilder(IUserBonusService userBonusService)
        {
            _userBonusService = userBonusService;
        }

        public async Task<NewsFeedItemModelBase> Build(NewsFeedRegularBonusDecorator data, int uniqueId, CancellationToken stopToken)
        {
            // A time of 0 or less counts as no cooldown and skips the refresh; 30 seconds takes
            // the refresh path.
            var isBonusOnCooldown = data.TimeToNextBonusInSec > double.Epsilon;
            if (isBonusOnCooldown)
            {
                await _userBonusService.Refresh();
                if (stopToken.IsCancellationRequested)
                {
                    throw new OperationCanceledException();
                }
                
                var bonus = _userBonusService.GetBonuses(new[] { BonusTypeId.DailyBonusV2 }).FirstOrDefault();
                if (bonus != null)
                {
                    var coinAmount = bonus.GetCoinRewardAmount();
                    if (coinAmount <= double.Epsilon)
                    {
                        // BuildAll's catch-all drops the item on this exception, so there is no
                        // fallback to the decorator's data.
                        throw new InvalidOperationException($"Invalid coins amount in bonus {bonus.BonusId}");
                    }

                    return new NewsFeedRegularBonusModel(uniqueId, bonus.BonusId, coinAmount, false);
                }
            }

            // Also reached with the flag true when the refresh found no DailyBonusV2 bonus.
            return new NewsFeedRegularBonusModel(uniqueId, string.Empty, data.CoinRewardAmount, isBonusOnCooldown);
        }
    }
}
