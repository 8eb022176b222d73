/*
 * Collects the coin bonuses behind a set of rewards in one batch request and then plays a coin fly
 * animation for the coins received. Execute filters the rewards and calls the bonus service.
 * ShowCoinsReward adds up the coins in the responses. ShowCoinsAnimation publishes a start event
 * on the event bus and waits until either the finished event arrives or the token is cancelled.
 * Any exception from the batch call ends the command before any animation is started.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using SF.Common.Model;
using SF.Common.View.Communication;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;
using static SF.Common.View.Communication.ViewContextExtensions;

namespace BRITEVEX.CasinoGuard.Command {
    public class CasinoGuardCollectRewardsCommand {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CasinoGuardCollectRewardsCommand));
        private readonly SkuId[] _autoCollectSkus;
        private readonly IUserBonusService _userBonusService;
        private readonly IEventBusService _eventBusService;
        private readonly IObservableViewContext _observableViewContext;

        public CasinoGuardCollectRewardsCommand(IUserBonusService userBonusService, IEventBusService eventBusService,
            IObservableViewContext observableViewContext) {
            // Coins are the rewards collected here: the animation below counts only their amount.
            _autoCollectSkus = new[] { SkuId.Coins };
            _userBonusService = userBonusService;
            _eventBusService = eventBusService;
            _observableViewContext = observableViewContext;
        }

        public async Task Execute(CasinoGuardRewardModel[] rewards, CancellationToken token) {
            Log.Info($"Starting collection for reward skus: {string.Join(",",rewards.Select(r=>r.SkuId.ToString()))}");
            // A reward adds its bonus id only if it is rewarded and its SKU is in the auto-collect
            // list. For example, rewarded Coins, unrewarded Coins and a rewarded other SKU give
            // one id. If no reward qualifies, an empty array is still passed to BatchCollect.
            var bonusIdArray = rewards.Where(r => r.IsRewarded())
                .Where(r => _autoCollectSkus.Contains(r.SkuId))
                .Select(r => r.BonusId).ToArray();
            
            Log.Info($"Collecting bonuses ids: {string.Join(",",bonusIdArray)}");

            var result = await _userBonusService.BatchCollect(bonusIdArray);
            // This check runs only after the batch call returns. A cancel that arrives during the
            // call lets the call finish, then throws here before any animation starts.
            token.ThrowIfCancellationRequested();

            await ShowCoinsReward(result, token);
        }


        private async Task ShowCoinsReward(CollectUserBonusResponse[] rewards, CancellationToken token) {
            Log.Info($"Counting total coins reward collected");
            var totalCoinAmount = 0.0;
            foreach (var reward in rewards) {
                totalCoinAmount += reward.GetCoinRewardAmount();
            }

            // A sum below double.Epsilon means zero or negative coins, so the animation is skipped
            // after logging. For example, responses that carry no coin reward sum to 0.0 and
            // return here.
            if (totalCoinAmount < double.Epsilon) {
                Log.Error("No coin bonuses collected");
                return;
            }
                
            await ShowCoinsAnimation(totalCoinAmount, token);
        }

        private async Task ShowCoinsAnimation(double coinAmount, CancellationToken token) {
            // Both the finished event and cancellation complete this source, and TrySetResult lets
            // whichever comes second do nothing instead of throwing.
            var completionSource = new TaskCompletionSource<Unit>();
            // The subscription is made before the publish below, so a finished event raised during
            // Publish itself is still caught.
            var eventBusSubscription = _eventBusService.SubscribeSimple("BRITEVEX.Arena:Coins", "CoinsAnimationFinished",
                () => completionSource.TrySetResult(Unit.Nothing));
            // Cancellation completes the task normally rather than faulting it. The method then
            // returns without throwing and disposes both registrations.
            var cancellationSubscription = token.Register(() => completionSource.TrySetResult(Unit.Nothing));
            _eventBusService.Publish("BRITEVEX.Arena:Coins",
                "StartCoinsAnimation",
                new CoinsFlyFixedAnimationParameters(_observableViewContext.ViewContext.View,
                    coinAmount, 0));
            await completionSource.Task;

            // Both registrations are disposed once the wait ends, so a later finished event or
            // cancel no longer reaches this completion source.
            eventBusSubscription.Dispose();
            cancellationSubscription.Dispose();
        }
    }
}
