/*
 * Builds the royal replacement message from a spin response. It always reports whether icon 13 or
 * 14 is on the reels. When a DYNAMIC_ICON_REPLACEMENT trigger targeting VIEW_REELS with win type 7
 * is present, it also adds the icons to replace, a random sound value and the prize pool amount
 * from the DELAYED_PRIZE_POOL feature state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SF.Common.Sfs.Responses.Data;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;
using JsonParser.Contract;
using JsonParser.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;

namespace BRITEVEX.MAAS.Machines.DataBuilder.FarmInvaders
{
	 public class MaasFarmInvadersRoyalReplacementDataBuilder : IArtBuilder
    {
        /// <summary>
        /// Either id appearing anywhere in response.Icons sets isSpecialWildIconFeatureAvailable.
        /// </summary>
        private static readonly int[] _wildIconIds = { 13, 14 };

        private const int farmerIcon = 13;
        private const int alienIcon = 14;

        public void OnInitialize(StartGameResponseEx startGameResponse)
        {

        }

        public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
        {
            // This query is lazy: Any below runs the filter, and CreateIcons repeats the same
            // predicate to fetch the trigger itself.
            IEnumerable<NreFeaturesTrigger> jackpotTrigger = response.FeaturesTrigger.Where(f =>
                f.TriggerType == "DYNAMIC_ICON_REPLACEMENT" && f.TargetType == "VIEW_REELS" &&
                (int)f.WinType == 7);

            bool isSpecialWildIconFeatureAvailable =  response.Icons.FirstOrDefault(x => _wildIconIds.Contains(x.IconId)) != null;

            // Without the trigger, the message carries only the two flags, with no icon, sound or
            // win data.
            if (!jackpotTrigger.Any())
            {
                return new Message(new Dictionary<string, object>()
                {
                    { "royalReplacementFeatureActive",false },
                    { "isSpecialWildIconFeatureAvailable",isSpecialWildIconFeatureAvailable },
                });
            }

            MaasFarmInvadersRoyalReplacementDto dto = CreateIcons(response);
            IJsonObject dataItemsJObject = JsonObject.FromObject(dto);

            // A new Random is created on each call rather than using game.Random, and Next(0, 4)
            // yields 0 to 3.
            int soundValue = new  Random().Next(0, 4);

            return new Message(new Dictionary<string, object>()
            {
                { "royalReplacementFeatureActive", true },
                { "iconsToReplace", dataItemsJObject },
                { "randomSoundValue", soundValue},
                { "additionalWinValue", GetDelayedWinValue(response) },
                { "isSpecialWildIconFeatureAvailable",isSpecialWildIconFeatureAvailable },
            });
        }

        private MaasFarmInvadersRoyalReplacementDto CreateIcons(SpinResponseEx response)
        {
            // Same check as in Build, including VIEW_REELS, so First always finds a
            // matching trigger here.
            NreFeaturesTrigger desiredTrigger = response.FeaturesTrigger.First(f =>
                f.TriggerType == "DYNAMIC_ICON_REPLACEMENT" && f.TargetType == "VIEW_REELS" &&
                (int)f.WinType == 7);
            // Values is expected to hold an NreUpgradeWinInfo array; the as cast yields null when
            // it holds a different array type.
            NreUpgradeWinInfo[] values =
                ((object[])desiredTrigger.Values) as NreUpgradeWinInfo[];
            // This is an inner join on position, keeping the icon info. Suppose entries sit at
            // positions 3 and 7 but only position 3 has an icon: Locations then has one item,
            // while FromIcons and ToIcons below still take both entries in order. An icon matched
            // by two entries appears twice.
            List<ReelLinePositionIconInfo> icons = (values.Join(response.Icons,
                (NreUpgradeWinInfo iconToReplace) => iconToReplace.position,
                (ReelLinePositionIconInfo iconPosition) => iconPosition.Position,
                (NreUpgradeWinInfo iconToReplace, ReelLinePositionIconInfo iconPosition) => iconPosition)).ToList();

            List<int> fromIcons = values.Select(x => x.fromIcon).ToList();
            List<int> toIcons = values.Select(x => x.toIcon).ToList();
            return new MaasFarmInvadersRoyalReplacementDto()
            {
                Locations = icons,
                FromIcons = fromIcons,
                ToIcons = toIcons
            };
		}

        /// <summary>
        /// Returns 0 when no DELAYED_PRIZE_POOL state exists; otherwise it returns the amount from
        /// the first such state.
        /// </summary>
        private double GetDelayedWinValue(SpinResponseEx response)
        {
            double prizePool = 0;
            NreFeatureState delayedPrizePool = response.FeatureStates.FirstOrDefault(x => x.FeatureType == "DELAYED_PRIZE_POOL");
            if (delayedPrizePool != null)
            {
                prizePool = delayedPrizePool.GetPrizePoolAmount();
            }
            return prizePool;
        }
    }

    public class MaasFarmInvadersRoyalReplacementDto
    {
        public IReadOnlyList<ReelLinePositionIconInfo> Locations;
        public IReadOnlyList<int> FromIcons;
        public IReadOnlyList<int> ToIcons;
    }
}
