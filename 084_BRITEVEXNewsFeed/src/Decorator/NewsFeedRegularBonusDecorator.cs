/*
 * Wraps a regular bonus model for the items builder. It exposes the cooldown in seconds and the
 * coin reward that CoinSkuSumUtil sums from the model's sku units. The regular bonus item builder
 * uses the cooldown to decide whether to refresh the bonus data or to use these values directly.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.NewsFeed.Command;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Model.Builder;
using BRITEVEX.RegularBonus.API.Model;

namespace BRITEVEX.NewsFeed.Decorator
{
    public class NewsFeedRegularBonusDecorator : INewsFeedInputDataDecorator
    {
        private readonly RegularBonusModel _regularBonusModel;
        
        public NewsFeedRegularBonusDecorator(RegularBonusModel regularBonusModel)
        {
            _regularBonusModel = regularBonusModel;
        }

        public double TimeToNextBonusInSec => _regularBonusModel.TimeToNextBonusInSec;

        /// <summary>
        /// Recomputed from the sku units on every access.
        /// </summary>
        public double CoinRewardAmount => CoinSkuSumUtil.GetCoinRewardAmount(_regularBonusModel.SkuUnits);

        public Task<NewsFeedItemModelBase> AcceptBuilder(NewsFeedItemsBuilder builder, int uniqueId, CancellationToken stopToken) => 
            builder.Build(this, uniqueId, stopToken);
    }
}
