/*
 * Builds the coin-grab feature model for one spin response. Sticky icons are sorted by reel, and
 * each gets a win entry: a jackpot prize for mapped jackpot icons, otherwise the first winning
 * line through its position. The entries are packed into a CoinsGrabFeatureDto with the spin win,
 * the progressive-0 prize, the summed won jackpots and the blast wins. OnInitialize must run
 * first, because the prize lookups read the jackpot component it stores. A per-call flag, reset at
 * the start of each calculation, lets only the first jackpot-1 icon in a response keep id 1, while
 * later ones move on to id 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Interface;
using BRITEVEX.Machines.Slots.Components.Jackpot;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.Obsolete;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Networking.Interfaces;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature
{
    public class CoinsGrabFeatureDataBuilder : CoinsGrabFeatureDataBuilderOld
    {
        /// <summary>
        /// Maps an icon id to a jackpot id; icons absent from this map are paid from win lines
        /// instead.
        /// </summary>
        protected readonly Dictionary<int, int> IconIndexesJackpots;
        /// <summary>
        /// Set once the first jackpot-1 icon of the current response has been mapped; read and
        /// written only by GetJackpotIdAccordingPrizePool.
        /// </summary>
        bool _wasMajorJackpotCollected;
        private IJackpot _jackpotComponent;

        public CoinsGrabFeatureDataBuilder(Dictionary<int, int> iconIndexesJackpots)
        {
            IconIndexesJackpots = iconIndexesJackpots;
        }

        /// <summary>
        /// Stores the jackpot component that both CalculateJackpotPrize overloads read; without
        /// this call those lookups have no component to use.
        /// </summary>
        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            _jackpotComponent = featureInitializeContext.JackpotComponent;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // Reset before GetPositionWins so the jackpot-1 remapping starts fresh for every
            // response instead of carrying over from the previous one.
            _wasMajorJackpotCollected = false;
            IReadOnlyList<ReelLinePositionIconInfo> stickyInfos =
                GetStickyInfos(featureContext.CurrentResponse.StickyIcons.StickyIcons);
            IReadOnlyDictionary<int, ScatterBucksWinInfos> positionWinsDic =
                GetPositionWins(stickyInfos, featureContext.CurrentResponse);
            double prizePool = 0;
            // The grand amount is filled only when progressive 0 has just ended; otherwise it
            // stays 0.
            if (IsProgressiveJustFinished(featureContext.CurrentResponse, 0))
            {
                prizePool = CalculateJackpotPrize(0);
            }

            double winAmount = featureContext.CurrentResponse.WinAmount;
            double blastWinAmount = GetBlastWinAmount(featureContext.CurrentResponse);
            // A non-null token id on the jackpot feature marks the response as cash link.
            bool isCashLinkFeature = featureContext.CurrentResponse.Features.Jackpot.TokenId != null;
            // Adds the won prize of each of jackpots 2, 1 and 0 that the response reports as won;
            // for example, only 0 and 2 won with 500 and 40 coins gives 540.
            double jackpotWinAmount = CalculateJackpotPrize(featureContext.CurrentResponse, 2, 1, 0);
            return new CoinsGrabFeatureDto(winAmount, stickyInfos, positionWinsDic, prizePool,
                featureContext.CurrentResponse.Respin.IsRespinFinished,
                isCashLinkFeature,
                jackpotWinAmount,
                blastWinAmount);
        }

        /// <summary>
        /// Copies the sticky icons to an array and orders them by reel, then by line within a reel,
        /// so the per-icon steps that follow see a fixed order.
        /// </summary>
        protected virtual IReadOnlyList<ReelLinePositionIconInfo> GetStickyInfos(
            IEnumerable<ReelLinePositionIconInfo> stickyIcons)
        {
            return SortStickyIconByReel(stickyIcons.ToArray());
        }

        /// <summary>
        /// Builds a position-to-win map. A sticky icon that is not a jackpot icon and whose
        /// position lies on no win line is left out, and a repeated position keeps its last entry.
        /// </summary>
        protected override IReadOnlyDictionary<int, ScatterBucksWinInfos> GetPositionWins(IReadOnlyList<ReelLinePositionIconInfo> stickyIconInfos,
            SpinResponseEx response)
        {
            var positionToWin = new Dictionary<int, ScatterBucksWinInfos>();
            foreach (ReelLinePositionIconInfo item in stickyIconInfos)
            {
                bool isShowPopup = false;
                int popupIndex = -1;
                double prizePool;
                if (IconIndexesJackpots.ContainsKey(item.IconId))
                {
                    int jackpotId = IconIndexesJackpots[item.IconId];
                    // The prize comes from the remapped id, but the popup index keeps the mapped
                    // id; for example, two icons mapped to 1 get the prizes of jackpots 1 and 2,
                    // both with popup index 1.
                    prizePool = CalculateJackpotPrize(GetJackpotIdAccordingPrizePool(jackpotId));
                    isShowPopup = true;
                    popupIndex = jackpotId;
                }
                else
                {
                    // Only the first win line containing the position counts, even if several
                    // lines pass through it.
                    var lines = response.WinLines.Where(line => line.IconsIndexes.Contains(item.Position))
                        .Select(l => l).ToArray();
                    if (lines.Length == 0)
                    {
                        continue;
                    }

                    prizePool = lines.First().WinAmount;
                }

                positionToWin[item.Position] = CreateScatterBucksWinInfos(prizePool, isShowPopup, popupIndex, item);
            }

            return positionToWin;
        }

        /// <summary>
        /// Hook that lets derived builders attach more data per icon; here the icon argument is not
        /// used.
        /// </summary>
        protected virtual ScatterBucksWinInfos CreateScatterBucksWinInfos(double prizePool, bool isShowPopup,
            int popupIndex, ReelLinePositionIconInfo item)
        {
            return new ScatterBucksWinInfos(prizePool, isShowPopup, popupIndex);
        }

        /// <summary>502 calls it with no id: the machine's first jackpot (id 0).</summary>
        protected virtual double CalculateJackpotPrize(int jackpotId = 0)
        {
            return _jackpotComponent.GetCurrentWonJackpotPrize(jackpotId).Coins;
        }

        /// <summary>
        /// Each id is checked separately against the response, so ids not won add nothing and an
        /// empty id list returns 0.
        /// </summary>
        protected virtual double CalculateJackpotPrize(SpinResponseEx currentResponse, params int[] jackpotIds)
        {
            double jackpotPrize = 0;
            foreach (int jackpotId in jackpotIds)
            {
                if (currentResponse.Jackpot.IsJackpotWon(jackpotId))
                {
                    jackpotPrize += _jackpotComponent.GetCurrentWonJackpotPrize(jackpotId).Coins;
                }
            }

            return jackpotPrize;
        }

        /// <summary>502 calls it with no id: the machine's first progressive (id 0).</summary>
        protected virtual bool IsProgressiveJustFinished(ISpinResponse response, int jackpotId = 0)
        {
            return response.Progressive.IsProgressiveJustFinished(jackpotId);
        }

        /// <summary>
        /// Id 1 is kept only on the first such call after the reset, and every other call returns
        /// id + 1; for example, ids 1, 1, 0 in turn give 1, 2, 1.
        /// </summary>
        int GetJackpotIdAccordingPrizePool(int jackpotId)
        {
            if (jackpotId == 1 && !_wasMajorJackpotCollected)
            {
                _wasMajorJackpotCollected = true;
                return jackpotId;
            }

            return jackpotId + 1;
        }

        /// <summary>
        /// Sums the first value of every DELAYED_BLAST_ICON trigger; no trigger gives 0, and two
        /// triggers worth 100 and 250 give 350.
        /// </summary>
        private double GetBlastWinAmount(SpinResponseEx currentResponse)
        {
            var blastWinFeature =
                currentResponse.FeaturesTrigger.ByTriggerType("DELAYED_BLAST_ICON");
            double blastWinAmount = 0;
            if (blastWinFeature.Any())
            {
                foreach (var blastWin in blastWinFeature)
                {
                    // The cast unboxes the first element, so it must be a boxed double for the
                    // cast to succeed.
                    blastWinAmount += (double) ((object[]) blastWin.Values).First();
                }
            }

            return blastWinAmount;
        }
    }
}
