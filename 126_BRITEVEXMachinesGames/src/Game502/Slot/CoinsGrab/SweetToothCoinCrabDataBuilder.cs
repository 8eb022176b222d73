/*
 * Builds the coins-grab feature model for each spin response of this game. OnInitialize must run
 * first, because it stores the scatter reel infos from the start-game response and the bet manager
 * that the per-spin calculation later reads. CustomCalculateModelDto gathers sticky-icon infos,
 * position wins, personal-jackpot money and grab progress from the current response. It then
 * settles the win amount, average bet and multiplier through a chain of fallbacks and packs
 * everything into a SweetToothCoinsGrabFeatureDto. A SweetToothValuesCalculator created in the
 * constructor does the sticky-icon reading and the multiplier math.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Interface;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Newtonsoft.Json.Linq;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.Obsolete;

namespace BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab
{
    public class SweetToothCoinCrabDataBuilder : CoinsGrabFeatureDataBuilder
    {
        private readonly SweetToothValuesCalculator _valuesCalculator;
        /// <summary>
        /// Null until OnInitialize runs, and passed to every multiplier calculation below.
        /// </summary>
        private ScatterBucksReelInfo[] _scatterBucksReelInfos;
        private BetManager BetManager;
        
        public SweetToothCoinCrabDataBuilder(Dictionary<int, int> iconIndexesJackpots) : base(iconIndexesJackpots)
        {
            _valuesCalculator = new SweetToothValuesCalculator();
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            _scatterBucksReelInfos = featureInitializeContext.StartGameResponse.ScatterBucksReelInfos;
            this.BetManager = featureInitializeContext.BetManager;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var jackpotsPrizeAmount = 0d;
            var combinationWinAmount = 0d;
            var averageBet = 0d;
            var multiplier = 0;
            var responseCombinationInfos = GetStickyInfos(featureContext.CurrentResponse.StickyIcons.StickyIcons);
            var positionWin = GetPositionWins(responseCombinationInfos, featureContext.CurrentResponse);
            // Only the first feature state of type RESPIN is read. When none exists, the win
            // amount and average bet stay 0 and drop through to the fallbacks below.
            var featureState = featureContext.CurrentResponse.FeatureStates.FirstOrDefault(s => s.FeatureType == "RESPIN");

            var totalWinForCoinGrab = _valuesCalculator.GetTotalWinForCoinGrab(featureContext.CurrentResponse);

            var currentStickyStep = _valuesCalculator.ReadNewStickyIconsFromResponse(featureContext.CurrentResponse);

            var isJackpotReward = featureContext.CurrentResponse.Features.Jackpot.TokenId != null;

            var jackpots = GetJackpotRewards(featureContext.CurrentResponse);

            var grabProgress = GetCoinGrabProgressFromFeatureState(featureContext.CurrentResponse);

            // The jackpot prize is computed only on the response where the progressive has just
            // finished; on any other response it stays 0.
            if(IsProgressiveJustFinished(featureContext.CurrentResponse))
            {
                jackpotsPrizeAmount = CalculateJackpotPrize();
            }

            if(featureState != null)
            {
                var values = featureState.Values;
                var combinationWinAmountItem = values.FirstOrDefault(x => x.name == "COMBINATIONWINAMOUNT");
                var averageBetItem = values.FirstOrDefault(x => x.name == "AVERAGEBET");
                if (combinationWinAmountItem!= null)
                {
                    combinationWinAmount = System.Convert.ToDouble(combinationWinAmountItem.value);
                }
                
                if (averageBetItem != null)
                {
                    averageBet = System.Convert.ToDouble(averageBetItem.value);
                }
                
            }
            
            // A missing, zero or negative average bet from the state falls back to the bet
            // manager's current total bet.
            if(averageBet <= 0)
            {
                averageBet = this.BetManager.TotalBet;
            }
            
            // Without a positive server win amount, the amount is derived. For example, an average
            // bet of 2.0 and a total multiplier of 15 from the sticky icons give 30.0.
            if(combinationWinAmount <= 0)
            {
                multiplier = _valuesCalculator.GetTotalMultiplier(currentStickyStep, _scatterBucksReelInfos);
                combinationWinAmount = averageBet * multiplier;
            }

            // Once the respin has finished, the calculator's total coin-grab win replaces whatever
            // was derived above, and the multiplier switches to its end-of-feature calculation.
            if (featureContext.CurrentResponse.Respin.IsRespinFinished)
            {
                combinationWinAmount = totalWinForCoinGrab;
                multiplier = _valuesCalculator.GetTotalMultiplierAtCoinGrabEnd(currentStickyStep, _scatterBucksReelInfos);
                
                // If the final response brought no new sticky icons, the multiplier is recomputed
                // from the previous response's icons with the regular calculation instead of the
                // end-of-feature one.
                if (currentStickyStep.Length == 0 && featureContext.PreviousResponse != null)
                {
                    currentStickyStep = _valuesCalculator.ReadNewStickyIconsFromResponse(featureContext.PreviousResponse);
                    multiplier = _valuesCalculator.GetTotalMultiplier(currentStickyStep, _scatterBucksReelInfos);
                }
                
            }
            
            return new SweetToothCoinsGrabFeatureDto(
                 combinationWinAmount,
                 responseCombinationInfos,
                 positionWin,
                 jackpotsPrizeAmount,
                 featureContext.CurrentResponse.Respin.IsRespinFinished,
                 isJackpotReward,
                 jackpots,
                 0,
                 averageBet,
                 multiplier,
                 grabProgress);
        }
        
        /// <summary>
        /// Sums the money of every PERSONAL_JACKPOT trigger. For each trigger, the first value must
        /// be an NrePersonalJackpotWon whose first goods item carries skuData with an "amount"
        /// entry. Triggers of any other shape add nothing, and no triggers give 0. For example, two
        /// triggers of 100 and 250 give 350.
        /// </summary>
        private double GetJackpotRewards(SpinResponseEx response)
        {
            var jackpotRewards =  response.FeaturesTrigger.ByTriggerType("PERSONAL_JACKPOT");
            var jackpot = 0d;
            var jackpotRewardsArray = jackpotRewards as NreFeaturesTrigger[] ?? jackpotRewards.ToArray();
            for (int jackpotIndex = 0; jackpotIndex < jackpotRewardsArray.Count(); jackpotIndex++)
            {
                var blocks = jackpotRewardsArray.ElementAt(jackpotIndex).Values[0] as NrePersonalJackpotWon;
                if (blocks != null)
                {
                    if (blocks.goods[0].skuData is IDictionary<string, JToken> skuData)
                    {
                        var amountInMoney = (double)skuData["amount"];
                        jackpot += amountInMoney;
                    }
                }
            }

            return jackpot;
        }

        /// <summary>
        /// Progress is the number of new sticky icons the calculator reads from this response, not
        /// a value taken from a feature state.
        /// </summary>
        private int GetCoinGrabProgressFromFeatureState(SpinResponseEx response)
        {
            return _valuesCalculator.ReadNewStickyIconsFromResponse(response).ToList().Count;
        }

    }
}
