/*
 * Builds the coin grab feature model for this game from a spin response, extending the shared
 * builder with personal jackpot values, big icons and the active game field. OnInitialize must run
 * first to fix the game id and jackpot id prefix. Each CustomCalculateModelDto call then reloads
 * the won personal jackpots into _jackpotInfos, lets the base build the DTO, and wraps the result
 * in a CashSquadCoinGrabFeatureDto. The jackpot overrides remove entries from _jackpotInfos as
 * they pay them, so a won value goes to one icon only. Big icons are counted once, at the cell
 * given by _bigIconPositionInViewReel.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.CoinGrab
{
    using global::ReelsEngine.BaseGame.ReelNetAPI;
    using BRITEVEX.GameNRE.Model;
    using BRITEVEX.Machines.Networking.Infos;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Networking.Model.Interface;
    using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
    using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.BigIcons;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.PersonalJackpots;
    using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
    using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Linq.Extras;
    using Slots.Games.Common.Features.Dto;

    public class CashSquadCoinGrabFeatureDataBuilder : CoinsGrabFeatureDataBuilder
    {
        /// <summary>
        /// Icon ids treated as big icons; these are counted only at the anchor cell in
        /// _bigIconPositionInViewReel.
        /// </summary>
        private readonly int[] _bigIconsIndexes;
        private readonly IIconLocation _bigIconPositionInViewReel;
        /// <summary>
        /// Personal jackpot keys per game id; only JackpotIdPrefix is read, in OnInitialize.
        /// </summary>
        private readonly Dictionary<int, PersonalJackpotKeysDto> _config;
        /// <summary>
        /// Won personal jackpots of the current response, reloaded on each model calculation and
        /// shrunk as CalculateJackpotPrize pays entries out.
        /// </summary>
        private List<PersonalJackpotShowPopupEventInfo> _jackpotInfos;
        private int _gameId;
        private string _jackpotIdPrefix;

        public CashSquadCoinGrabFeatureDataBuilder(Dictionary<int, int> iconIndexesJackpots, int[] bigIconsIndexes, IIconLocation bigIconPositionInViewReel, Dictionary<int, PersonalJackpotKeysDto> config)
            : base(iconIndexesJackpots)
        {
            _bigIconsIndexes = bigIconsIndexes;
            _bigIconPositionInViewReel = bigIconPositionInViewReel;
            _config = config;
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            // Loaded before anything else here, because GetPositionWins, CalculateJackpotPrize and
            // both jackpot checks read this list.
            _jackpotInfos = PersonalJackpotsHelper.GetPersonalJackpotWonValueById(featureContext.CurrentResponse.FeaturesTrigger, _gameId);

            CoinsGrabFeatureDto baseDto = (CoinsGrabFeatureDto)base.CustomCalculateModelDto(featureContext);

            List<ReelLinePositionIconInfo> animationIcons = GetAnimationIcons(featureContext, baseDto);

            // After the respin finishes, the active field is read from the previous response
            // instead of the current one.
            var spinResponse = featureContext.CurrentResponse.Respin.IsRespinFinished ? featureContext.PreviousResponse : featureContext.CurrentResponse;
            var activeGameField = GetActiveGameField(spinResponse);

            return new CashSquadCoinGrabFeatureDto(baseDto.WinAmount, animationIcons, baseDto.PositionWins, baseDto.GrandJackpotWinAmount, baseDto.IsRespinFeatureFinish, baseDto.IsCashLink, baseDto.DelayedJackpotWinAmount, baseDto.BlastWinAmount, activeGameField);
        }

        protected override void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            this._gameId = ((CashSlotFeatureInitializeContext)featureInitializeContext).GameId;
            // Throws KeyNotFoundException if the game id has no entry in the config.
            this._jackpotIdPrefix = this._config[this._gameId].JackpotIdPrefix;
        }

        protected override IReadOnlyDictionary<int, ScatterBucksWinInfos> GetPositionWins(IReadOnlyList<ReelLinePositionIconInfo> stickyIconInfos, SpinResponseEx response)
        {
            Dictionary<int, ScatterBucksWinInfos> positionWins = new Dictionary<int, ScatterBucksWinInfos>();
            List<CoinGrabIconInfo> stickyCoinGrabIconInfos = new List<CoinGrabIconInfo>();

            // Major jackpot icons are only paid while a won entry with id prefix + "1" exists.
            if (IsMajorJackpotAvailable(response))
            {
                var majorJackpotIcons = response.Icons
                    .Where(i => CashSquadConstants.MajorJackpotIconIndexes.IndexOf(i.IconId) >= 0)
                    .OrderBy(i => i.ReelIndex)
                    .ThenBy(i => i.LineIndex);

                foreach (var majorJackpotIcon in majorJackpotIcons.ToList())
                {
                    // Keeps icons that are not big icons, and big ones only at the anchor cell, so
                    // a big icon covering several cells is paid once.
                    bool filterIconsInBigArea = _bigIconsIndexes.IndexOf(majorJackpotIcon.IconId) == -1 ||
                                              majorJackpotIcon.ReelIndex == _bigIconPositionInViewReel.ReelIndex && majorJackpotIcon.LineIndex == _bigIconPositionInViewReel.LineIndex;

                    if (filterIconsInBigArea)
                    {
                        // The first call removes the matching personal jackpot entry and returns
                        // its won value, and later icons in this loop fall through to the base
                        // prize. With two qualifying icons, only the first by reel and then line
                        // gets the personal value.
                        double winAmount = this.CalculateJackpotPrize(jackpotId: 1);

                        stickyCoinGrabIconInfos.Add(new CoinGrabIconInfo(majorJackpotIcon, winAmount));
                    }
                }
            }

            foreach (CombinationInfo combination in response.Combination.GetAll().ToList())
            {
                // Single-icon combinations are coin wins. The coin value comes from the feature
                // trigger tied to the combination id, and First throws if that trigger has no coin
                // value.
                if (combination.Icons.Count == 1)
                {
                    var icon = combination.Icons[0];
                    var winAmount = response.FeaturesTrigger.ByTrigger("COMBINATION", combination.Id).GetValues<double>(FeaturesType.Coin).First();
                    stickyCoinGrabIconInfos.Add(new CoinGrabIconInfo(icon, winAmount));
                }
            }

            // Sorting by reel and then line fixes the insertion order; if two wins share a
            // position, the later one overwrites the earlier.
            stickyCoinGrabIconInfos = stickyCoinGrabIconInfos.OrderBy(i => i.Icon.ReelIndex).ThenBy(i => i.Icon.LineIndex).ToList();

            foreach (var icon in stickyCoinGrabIconInfos)
            {
                var isShowPopup = false;
                var popupIndex = -1;

                // Icons mapped to a jackpot index get a popup with that index; all others get no
                // popup and index -1.
                if (IconIndexesJackpots.ContainsKey(icon.Icon.IconId))
                {
                    var jackpotIndex = IconIndexesJackpots[icon.Icon.IconId];
                    isShowPopup = true;
                    popupIndex = jackpotIndex;
                }

                positionWins[icon.Icon.Position] = this.CreateScatterBucksWinInfos(icon.PrizePool, isShowPopup, popupIndex, icon.Icon);
            }

            return positionWins;
        }

        protected override ScatterBucksWinInfos CreateScatterBucksWinInfos(double prizePool, bool isShowPopup, int popupIndex, ReelLinePositionIconInfo item)
        {
            // Marks big icons so the action source can name their win with a "_big" suffix.
            bool isBigIcon = this._bigIconsIndexes.IndexOf(item.IconId) != -1;
            return new BigIconScatterBucksWinInfos(prizePool, isShowPopup, popupIndex, isBigIcon);
        }

        protected override IReadOnlyList<ReelLinePositionIconInfo> GetStickyInfos(IEnumerable<ReelLinePositionIconInfo> stickyIcons)
        {
            List<ReelLinePositionIconInfo> icons = new List<ReelLinePositionIconInfo>();

            foreach (var icon in stickyIcons)
            {
                var isBigIconItem = _bigIconsIndexes.IndexOf(icon.IconId) != -1;
                var isBigIconInPosition = icon.ReelIndex == _bigIconPositionInViewReel.ReelIndex && icon.LineIndex == _bigIconPositionInViewReel.LineIndex;

                // Drops big icon cells other than the anchor cell; every non-big icon is kept.
                var addItem = !isBigIconItem || isBigIconInPosition;

                if (addItem)
                {
                    icons.Add(icon);
                }
            }

            return base.SortStickyIconByReel(icons);
        }

        protected override double CalculateJackpotPrize(int jackpotId)
        {
            // Only ids 0 and 1 can come from personal jackpots, so with prefix P, id 1 looks for
            // "P1". Removing the entry stops it being paid twice, and when no entry matches the
            // base prize is used.
            if (jackpotId == 0 || jackpotId == 1)
            {
                var stickyJackpot = _jackpotInfos.FirstOrDefault(j => j.PersonalJackpotId.Equals($"{this._jackpotIdPrefix}{jackpotId}"));
                if (stickyJackpot != null)
                {
                    _jackpotInfos.Remove(stickyJackpot);
                    return stickyJackpot.WonValue.Value;
                }
            }

            return base.CalculateJackpotPrize(jackpotId);
        }

        protected override bool IsProgressiveJustFinished(ISpinResponse response, int jackpotId)
        {
            // Ignores both arguments and is true while a won entry with prefix + "0" remains, so
            // it turns false once CalculateJackpotPrize(0) has removed that entry.
            return _jackpotInfos.Any(j => j.PersonalJackpotId.Equals(string.Concat(this._jackpotIdPrefix, "0")));
        }

        private static List<ReelLinePositionIconInfo> GetAnimationIcons(IResponseFeatureContext featureContext, CoinsGrabFeatureDto baseDto)
        {
            List<ReelLinePositionIconInfo> animationIcons = new List<ReelLinePositionIconInfo>();
            foreach (KeyValuePair<int, ScatterBucksWinInfos> position in baseDto.PositionWins)
            {
                // Looks up by position in the current response; if no icon matches, null is added
                // to the list.
                ReelLinePositionIconInfo icon = featureContext.CurrentResponse.Icons.FirstOrDefault(i => i.Position == position.Key);
                animationIcons.Add(icon);
            }

            return animationIcons;
        }

        private static int GetActiveGameField(SpinResponseEx currentResponse)
        {
            // Reads RespinMode from the first FEATURE_MODE state as an int; with no such state the
            // result is 0.
            return currentResponse
                .FeatureStates
                .Where(fs => fs.FeatureType == "FEATURE_MODE")
                .Select(fs => fs.GetFeatureStateValue("RespinMode", Convert.ToInt32))
                .FirstOrDefault();
        }

        private bool IsMajorJackpotAvailable(ISpinResponse response)
        {
            return _jackpotInfos.Any(j => j.PersonalJackpotId.Equals(string.Concat(this._jackpotIdPrefix, "1")));
        }
    }

    /// <summary>
    /// Pairs an icon with the prize it pays, used while GetPositionWins collects and sorts the
    /// wins.
    /// </summary>
    internal class CoinGrabIconInfo
    {
        public double PrizePool;
        public ReelLinePositionIconInfo Icon;

        public CoinGrabIconInfo(ReelLinePositionIconInfo icon, double prizePool)
        {
            this.Icon = icon;
            this.PrizePool = prizePool;
        }
    }
}
