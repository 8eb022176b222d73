/*
 * Variant of the coin-grab builder that prices jackpot icons from personal jackpot wins reported
 * in the response, not from the jackpot component. Each calculation first rebuilds a list of won
 * entries from the feature triggers, and then the base flow runs. Position wins consume matching
 * entries one by one, and only afterwards does the progressive check look for a jackpot-0 entry
 * among those left. Entries are matched by the configured prefix joined with the jackpot id, and
 * delayed jackpot amounts come out as 0.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Interface;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.PersonalJackpots
{
    public class
        PersonalJackpotsCoinsGrabFeatureDataBuilder : CoinsGrabFeatureDataBuilder
    {
        private List<PersonalJackpotShowPopupEventInfo> _jackpotInfos;

        /// <summary>
        /// Per-game settings keyed by game id; only the jackpot id prefix is read from them.
        /// </summary>
        private readonly Dictionary<int, PersonalJackpotKeysDto> _config;
        protected int GameId;
        private string _jackpotIdPrefix;

        public PersonalJackpotsCoinsGrabFeatureDataBuilder(Dictionary<int, int> iconIndexesJackpots,
            Dictionary<int, PersonalJackpotKeysDto> config) : base(iconIndexesJackpots)
        {
            _config = config;
        }

        /// <summary>
        /// Replaces the base step, so the jackpot component is never stored; the overrides below do
        /// not use it. The context must be a CashSlotFeatureInitializeContext, and its game id must
        /// be a key of the config.
        /// </summary>
        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            GameId = ((CashSlotFeatureInitializeContext)featureInitializeContext).GameId;
            _jackpotIdPrefix = _config[GameId].JackpotIdPrefix;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // Refilled on every call so that entries removed while pricing one response do not
            // affect the next.
            _jackpotInfos =
                PersonalJackpotsHelper.GetPersonalJackpotWonValueById(featureContext.CurrentResponse.FeaturesTrigger,
                    GameId);
            return base.CustomCalculateModelDto(featureContext);
        }

        protected override bool IsProgressiveJustFinished(ISpinResponse response, int jackpotId)
        {
            // The id argument is ignored; the method checks for a remaining entry whose id is the
            // prefix followed by 0.
            return _jackpotInfos.Any(j => j.PersonalJackpotId.Equals(_jackpotIdPrefix + 0));
        }

        protected override double CalculateJackpotPrize(int jackpotId)
        {
            // Removing the entry means each won entry pays one icon only; First throws when no
            // entry is left, so callers check availability first.
            var info = _jackpotInfos.First(j => j.PersonalJackpotId.Equals(_jackpotIdPrefix + jackpotId));
            _jackpotInfos.Remove(info);
            return info.WonValue.Value;
        }

        protected override double CalculateJackpotPrize(SpinResponseEx currentResponse, params int[] jackpotIds)
        {
            return 0;
        }

        protected override IReadOnlyDictionary<int, ScatterBucksWinInfos> GetPositionWins(
            IReadOnlyList<ReelLinePositionIconInfo> stickyIconInfos, SpinResponseEx response)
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

                    // Jackpot icons without a remaining entry are skipped. For example, with two
                    // icons mapped to jackpot 1 and one won entry, the first in reel order is paid
                    // and the second is left out. The id is used directly, without the base
                    // jackpot-1 remapping.
                    if (!PersonalJackpotPrizePoolAvailable(jackpotId))
                    {
                        continue;
                    }

                    prizePool = CalculateJackpotPrize(jackpotId);
                    isShowPopup = true;
                    popupIndex = jackpotId;
                }
                else
                {
                    Line[] lines = response.WinLines.Where(line => line.IconsIndexes.Contains(item.Position))
                        .Select(l => l).ToArray();
                    if (!lines.Any())
                    {
                        continue;
                    }

                    prizePool = lines.First().WinAmount;
                }

                positionToWin[item.Position] = CreateScatterBucksWinInfos(prizePool, isShowPopup, popupIndex, item);
            }

            return positionToWin;
        }

        private bool PersonalJackpotPrizePoolAvailable(int jackpotId)
        {
            return _jackpotInfos.Any(j => j.PersonalJackpotId.Equals(_jackpotIdPrefix + jackpotId));
        }
    }
}
