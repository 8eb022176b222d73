/*
 * Runs the auction winning screen: it feeds a win and an info model into a view and plays a
 * step-by-step reveal of the coin total. The constructor relays the view's Opened and Collect
 * events through the presenter's own events, and OnViewDispose removes those subscriptions.
 * SetData must come before RunShowingAnimation because the multiplier properties and every step
 * read _winModel. It also registers the view's SKU image setter as a graphic asset handler under
 * the key built by the formatter. RunShowingAnimation chains the steps in order: the count starts
 * at a fraction of base coins, then optional VIP, promo and trader steps each raise the shown
 * total before the final state and the button appear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.Auctions.Api.Dto;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Api.Model.Extension;
using BRITEVEX.Auctions.View.AssetConfigs;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Presenter
{
    public class AuctionsWinningScreenPresenter : PresenterBase<IAuctionsWinningScreen>, ICustomizableViewItem
    {
        /// <summary>
        /// For example, BaseCoins of 10000 makes the first displayed amount 500.
        /// </summary>
        public const double InitialCoinsAmountCoefficient = 0.05;
        /// <summary>
        /// Pause run through the delay wrapper before each VIP, promo and trader step.
        /// </summary>
        private const int UpdateAnimationAdditionalPauseMs = 500;
        
        private readonly IAuctionsAssetsFormatter _formatter;
        private readonly IDelayWrapper _delayWrapper;

        private AuctionsWinModel _winModel;
        private AuctionsInfoModel _infoModel;
        
        /// <summary>
        /// The empty default delegates let OnViewOpened and OnCollect invoke these without checking
        /// for subscribers.
        /// </summary>
        public event Action Opened = () => { };
        public event Action Collect = () => { };

        /// <summary>
        /// Filled by PrepareSkuHandler and exposed through CustomGraphicAssetsHandlers; entries are
        /// never removed.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers =
            new Dictionary<string, Action<Stream>>();

        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers =
            new Dictionary<string, Action<string>>();

        public AuctionsWinningScreenPresenter(PresenterParameters parameters, IAuctionsAssetsFormatter formatter,
            IDelayWrapper delayWrapper) : base(parameters)
        {
            _formatter = formatter;
            _delayWrapper = delayWrapper;
            
            View.Opened += OnViewOpened;
            View.Collect += OnCollect;
        }

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;
        
        /// <summary>
        /// Reads the multiplier from the first reward whose SkuId is 0, falling back to 1 when none
        /// exists; it is recomputed on every access.
        /// </summary>
        private float TradersMultiplier
        {
            get
            {
                AuctionsRewardModel rewardModel = _winModel.Rewards.FirstOrDefault(r => r.SkuId == 0);
                if (rewardModel == null)
                    return 1;

                return rewardModel.Multipliers.GetMultiplier("trader-multiplier");
            }
        }

        private float PromoMultiplier
        {
            get
            {
                AuctionsRewardModel rewardModel = _winModel.Rewards.FirstOrDefault(r => r.SkuId == 0);
                if (rewardModel == null)
                    return 1;
                return rewardModel.Multipliers.GetMultiplier("booster-multiplier");
            }
        }

        public void SetData(AuctionsWinModel winModel, AuctionsInfoModel infoModel)
        {
            _winModel = winModel;
            _infoModel = infoModel;
            PrepareSkuHandler();
        }

        private void PrepareSkuHandler()
        {
            var key = _formatter.FormatReward(_winModel.Rewards);
            // A null or empty key registers nothing, and calling SetData again with a new key adds
            // to the previous entries rather than replacing them.
            if (!string.IsNullOrEmpty(key))
            {
                _customGraphicAssetsHandlers[key] = View.SetSkuImage;
            }
        }

        public Task RunShowingAnimation(CancellationToken token)
        {
            // Each step waits for the previous one. The ThenIf steps run their animation only when
            // the predicate holds, with Unit.Nothing given as the fallback result.
            // RunCrazyDealAnimation appears twice, but WinType can equal only one of CrazyCoins or
            // CrazySkuReward, so at most one of the two runs. For example, base 10000, extra 2000
            // and promo 1.5 show 10000, then 12000, then 18000, and the trader step then shows
            // Rewards.GetCoinsAmount().
            return View.RunShowAnimation()
                .ThenAsync(() => View.ShowCoins(CalculateInitialCoinsAmount()), token)
                .ThenAsync(() => View.UpdateWinningAmount(_winModel.BaseCoins), token)
                .ThenIf(HasCrazyCoinsWin, () => RunCrazyDealAnimation(token), Unit.Nothing, token)
                .ThenIf(HasVipBenefit, () => RunVIPBenefitAnimation(token), Unit.Nothing, token)
                .ThenIf(HasPromoMultiplier, () => RunPromoMultiplierAnimation(token), Unit.Nothing, token)
                .ThenIf(HasTraderMultiplier, () => RunTraderMultiplierAnimation(token), Unit.Nothing, token)
                .ThenAsync(ShowConfetti, token)
                .ThenIf(HasCrazyCrazySkuWin, () => RunCrazyDealAnimation(token), Unit.Nothing, token)
                .ThenAsync(View.ShowButton, token);
        }

        private void OnViewOpened() => Opened();
        private void OnCollect() => Collect();

        private double CalculateInitialCoinsAmount()
        {
            return _winModel.BaseCoins * InitialCoinsAmountCoefficient;
        }
        
        private bool HasCrazyCoinsWin() => _winModel.WinType == AuctionWinType.CrazyCoins;
        private bool HasVipBenefit() => _winModel.ExtraCoins > 0;
        /// <summary>
        /// Only values above 1 count, so a multiplier of exactly 1, or a missing SkuId 0 reward,
        /// skips the step.
        /// </summary>
        private bool HasPromoMultiplier() => PromoMultiplier > 1;
        private bool HasTraderMultiplier() => TradersMultiplier > 1;
        private bool HasCrazyCrazySkuWin() => _winModel.WinType == AuctionWinType.CrazySkuReward;

        private Task<Unit> RunVIPBenefitAnimation(CancellationToken token)
        {
            return _delayWrapper.Delay(UpdateAnimationAdditionalPauseMs)
                .ThenAsync(View.RunVIPBenefitAnimation, token)
                .ThenAsync(() => View.UpdateWinningAmount(_winModel.BaseCoins + _winModel.ExtraCoins), token)
                .Then(() => Task.FromResult(Unit.Nothing), token);
        }

        private Task<Unit> RunPromoMultiplierAnimation(CancellationToken token)
        {
            return _delayWrapper.Delay(UpdateAnimationAdditionalPauseMs)
                .ThenAsync( () => View.RunPromoMultiplierAnimation(PromoMultiplier.GetPercentage()), token)
                .ThenAsync(() => View.UpdateWinningAmount((_winModel.BaseCoins + _winModel.ExtraCoins) * PromoMultiplier), token)
                .Then(() => Task.FromResult(Unit.Nothing), token);
        }

        private Task<Unit> RunTraderMultiplierAnimation(CancellationToken token)
        {
            return _delayWrapper.Delay(UpdateAnimationAdditionalPauseMs)
                .ThenAsync(() => View.RunTraderMultiplierAnimation(_infoModel.TraderLevel, TradersMultiplier.GetPercentage()), token)
                .ThenAsync(() => View.UpdateWinningAmount(_winModel.Rewards.GetCoinsAmount()), token)
                .Then(() => Task.FromResult(Unit.Nothing), token);
        }
        
        
        private Task ShowConfetti()
        {
            // Whether the rewards include an extra SKU decides which final state the view shows.
            return View.SetFinalState(_winModel.Rewards.HasExtraSku());
        }

        private Task<Unit> RunCrazyDealAnimation(CancellationToken token)
        {
            return View.RunCrazyDealAnimation()
                .Then(View.SetCrazyDealHeader, token)
                .Then(() => Task.FromResult(Unit.Nothing), token);
        }

        protected override void OnViewDispose()
        {
            // Unsubscribing before base.OnViewDispose pairs with the subscriptions made in the
            // constructor.
            View.Opened -= OnViewOpened;
            View.Collect -= OnCollect;
            base.OnViewDispose();
        }
    }
}
