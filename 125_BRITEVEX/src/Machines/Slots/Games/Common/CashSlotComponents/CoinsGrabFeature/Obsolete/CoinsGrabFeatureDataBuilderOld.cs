/*
 * Older coin-grab model builder that feature sets still construct. It sorts the sticky icons by
 * reel and prices each position from the first win line through it. It adds the jackpot-1 pool to
 * the first major icon, and computes the grand amount from the progressive-0 pool plus a bet
 * multiple read from feature triggers. The result reuses CoinsGrabFeatureDto with the
 * delayed-jackpot and blast amounts fixed at 0, and the same object serves as the view data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.Obsolete
{
    [Obsolete("use CoinsGrabFeatureDataBuilder instead. Used to commands by condition")]
    public class CoinsGrabFeatureDataBuilderOld : FeatureDataBuilderBase
    {
        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            IReadOnlyList<ReelLinePositionIconInfo> stickyInfos =
                featureContext.CurrentResponse.StickyIcons.StickyIcons.ToArray();
            stickyInfos = SortStickyIconByReel(stickyInfos);
            IReadOnlyDictionary<int, ScatterBucksWinInfos> positionWinsDic =
                GetPositionWins(stickyInfos, featureContext.CurrentResponse);
            double prizePool = 0;
            // Selects user-targeted JackpotValue triggers of progressive feature 0, then looks up
            // the matching JackpotWon trigger; with no match the grand amount stays 0.
            var filterTrigger = featureContext.CurrentResponse.FeaturesTrigger.ByTrigger("PROGRESSIVE_FEATURE", 0)
                .ByTargetType("USER").ByWinType(FeaturesType.JackpotValue);
            var jackpotWon = filterTrigger.GetFeatureTriggerWhereWinTypeIsTriggerType(
                featureContext.CurrentResponse.FeaturesTrigger, null).ByWinType(FeaturesType.JackpotWon
            ).FirstOrDefault();
            if (jackpotWon != null)
            {
                double valJackPort = Convert.ToDouble(((object[]) jackpotWon.Values)[0]);
                // Example: a pool of 1000, a total bet of 50 and a value of 2 give 1000 + 50 × 2 =
                // 1100; a zero or negative value keeps 0.
                if (valJackPort > 0)
                {
                    prizePool = new GetPrizePoolByJackpotIndex(0, featureContext.CurrentResponse).GetCommandResult<double>() +
                                featureContext.CurrentResponse.Bet.TotalBet * valJackPort;
                }
            }

            double winAmount = featureContext.CurrentResponse.WinAmount;

            bool isCashLinkFeature = featureContext.CurrentResponse.Features.Jackpot.TokenId != null;
            return new CoinsGrabFeatureDto(winAmount, stickyInfos, positionWinsDic, prizePool,
                featureContext.CurrentResponse.Respin.IsRespinFinished, isCashLinkFeature, 0, 0);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // Valid because the model built above is a CoinsGrabFeatureDto, which implements both
            // interfaces.
            return (IFeatureViewDto) featureModelDto;
        }

        protected IReadOnlyList<ReelLinePositionIconInfo> SortStickyIconByReel(
            IReadOnlyList<ReelLinePositionIconInfo> stickyIcons)
        {
            // LINQ's OrderBy is stable, so the second sort by reel keeps the earlier line order
            // inside each reel; the result is ordered by reel first, then by line.
            return stickyIcons.OrderBy(icon => icon.LineIndex)
                .OrderBy(icon => icon.ReelIndex).ToList();
        }

        protected virtual IReadOnlyDictionary<int, ScatterBucksWinInfos> GetPositionWins(
            IReadOnlyList<ReelLinePositionIconInfo> stickyIconInfos, SpinResponseEx response)
        {
            var positionToWin = new Dictionary<int, ScatterBucksWinInfos>();
            bool wasMajorJackpot = false;
            foreach (ReelLinePositionIconInfo item in stickyIconInfos)
            {
                bool isShowPopup = false;
                int popupIndex = -1;
                // Every sticky position, jackpot icons included, must lie on at least one win
                // line, because First has no fallback.
                double prize = response.WinLines.First(l => l.IconsIndexes.Contains(item.Position)).WinAmount;
                if (CashSlotConstants.IconIndexFastCashJackpots.ContainsKey(item.IconId))
                {
                    // Only the first major icon gets the jackpot-1 pool added on top of its line
                    // win; later major icons keep only their line win.
                    if (!wasMajorJackpot && CashSlotConstants.MajorJackpotWinIconIns.Contains(item.IconId))
                    {
                        wasMajorJackpot = true;
                        prize += new GetPrizePoolByJackpotIndex(1, response).GetCommandResult<double>();
                    }

                    isShowPopup = true;
                    popupIndex = CashSlotConstants.IconIndexFastCashJackpots[item.IconId];
                }

                positionToWin[item.Position] = new ScatterBucksWinInfos(prize, isShowPopup, popupIndex);
            }

            return positionToWin;
        }
    }
}
