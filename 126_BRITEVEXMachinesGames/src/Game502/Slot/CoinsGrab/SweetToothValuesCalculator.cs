/*
 * Helpers that turn coins grab data in a spin response into sticky icons and totals.
 * ReadNewStickyIconsFromResponse parses position and icon pairs from a feature state.
 * RecalculateStickyIcons and AddStickyIconsToViewReels write these pairs into the response object
 * they receive and return it, and the multiplier methods sum the first reel-0 multiplier found for
 * each icon. The only state is a fixed lookup table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Json;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.GameNRE.Model;
using ReelsEngine.BaseGame.ReelNetAPI;
using JsonParser.Implementation;
using EventBus;

namespace BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab
{
    internal class SweetToothValuesCalculator
    {
        /// <summary>
        /// Used only by GetTotalMultiplierAtCoinGrabEnd and indexed by the sticky icon count minus
        /// one; it has 15 entries, so that method handles at most 15 icons.
        /// </summary>
        int[] _receivedOrderOfIcons = new int[]{ 0,5,10,1,6,11,2,7,12,3,8,13,4,9,14 };

        public RespinIconsDto[] ReadNewStickyIconsFromResponse(SpinResponseEx currentResponse)
        {
            var coinsGrabIcons = currentResponse.FeatureStates.FirstOrDefault(s => s.FeatureType == "INITIAL_ICONS_GROUPS");
            if (coinsGrabIcons != null)
            {
                // The value named INITIAL_ICONS_GROUPS_IDS is expected to be a JSON array whose
                // elements each carry integer position and icon fields.
                var iconsNameValueItem = coinsGrabIcons.Values.FirstOrDefault(x =>
                    x.name == "INITIAL_ICONS_GROUPS_IDS");
                if (iconsNameValueItem != null)
                {
                     var stickyIcons = JsonDeserializer.Deserialize<JArray>(iconsNameValueItem.value).ToArray();

                    RespinIconsDto[] newStickyIcons = new RespinIconsDto[stickyIcons.Length];

                    for (int i = 0; i < stickyIcons.Length; i++)
                    {
                        var icons = JsonConvert.DeserializeAnonymousType(stickyIcons[i].ToString(),new{position = 0, icon = 0});
                        newStickyIcons[i] = new RespinIconsDto(icons.position, icons.icon);
                    }

                    return newStickyIcons;
                }
            }
            // An empty array is returned when the feature state or its value is missing, so
            // callers need no null check.
            return new RespinIconsDto[0];
        }

        public SpinResponseEx RecalculateStickyIcons(SpinResponseEx responseEx, RespinIconsDto[] newStickyIconsInfos)
        {
            List<object> positions = new List<object>();
            List<object> icons = new List<object>();
            foreach (RespinIconsDto respinIconsDto in newStickyIconsInfos)
            {
                positions.Add(respinIconsDto.Position);
                icons.Add(respinIconsDto.Icon);
            }

            // Sets RestoredIconsIndexes to the boxed positions in input order; the response is
            // changed in place and the same instance is returned.
            var restoredPositions = positions.ToArray();
            responseEx.RestoredIconsIndexes = restoredPositions;

            return responseEx;
        }

        /// <summary>
        /// Sums each icon's first reel-0 multiplier, truncated to int: for multipliers 2 and 3 the
        /// total is 5, and a total of 0, including the one from empty input, becomes 1. Each icon
        /// needs a matching entry in scatterBucksReelInfos.
        /// </summary>
        public int GetTotalMultiplier(RespinIconsDto[] newStickyIconsInfos, ScatterBucksReelInfo[] scatterBucksReelInfos)
        {
            int totalMultiplier = 0;
            foreach (var icon in newStickyIconsInfos)
            {
                var multiplier = (int) GetMultiplier(0, icon.Icon, scatterBucksReelInfos).First();
                totalMultiplier += multiplier;
            }
            if (totalMultiplier == 0)
            {
                return 1;
            }
            return totalMultiplier;
        }

        public int GetTotalMultiplierAtCoinGrabEnd(RespinIconsDto[] newStickyIconsInfos,
                                                         ScatterBucksReelInfo[] scatterBucksReelInfos)
        {
            int _totalMultiplier = 0;

            int length = newStickyIconsInfos.Length;
            if (length == 0)
            {
                return 1;
            }
            // Icons whose position equals the table entry for the last index are skipped. With 3
            // icons, lastIndex is 2 and the entry is 10, so an icon at position 10 is left out of
            // the sum.
            var lastIndex = length - 1;
            var lastIconOrder = _receivedOrderOfIcons[lastIndex];
            
            for (int i = 0; i < length; i++)
            {
                if (newStickyIconsInfos[i].Position != lastIconOrder)
                {
                    var multiplier = (int) GetMultiplier(0, newStickyIconsInfos[i].Icon, scatterBucksReelInfos).First();
                    _totalMultiplier += multiplier;
                }
            }

            // As in GetTotalMultiplier, a sum of 0 is reported as 1.
            if (_totalMultiplier == 0)
            {
                return 1;
            }

            return _totalMultiplier;
        }

        public IReadOnlyList<double> GetMultiplier(int reelId, int iconId, ScatterBucksReelInfo[] scatterBucksReelInfos)
        {
            IReadOnlyList<double> multiplier = null;

            // Linear search that returns the first entry whose reel id and icon id both match, or
            // null when none does.
            for (int i = 0; i < scatterBucksReelInfos.Length; i++)
            {
                if (scatterBucksReelInfos[i].ReelId == reelId && scatterBucksReelInfos[i].IconId == iconId)
                {
                    multiplier = scatterBucksReelInfos[i].Multipliers;
                    break;
                }
            }
            return multiplier;
        }

        public List<object> GetListOfStickyIcons(RespinIconsDto[] newStickyIconsInfos)
        {
            List<object> listofStickyIcons = new List<object>();

            foreach (var icons in newStickyIconsInfos)
            {
                listofStickyIcons.Add(icons.Icon);
            }
            return listofStickyIcons;
        }

        public Tuple<int, int> ConvertToPositionFromIndex(int index)
        {
            // Splits a flat index by 5: index 12 gives (2, 2) and index 7 gives (1, 2).
            int x = index / 5;
            int y = index % 5;

            return new Tuple<int, int>(x, y);
        }

        public SpinResponseEx AddStickyIconsToViewReels(SpinResponseEx currentResponse,RespinIconsDto[] stickyIconsInfo)
        {
            List<List<int>> viewReels = currentResponse.ViewReels;
            foreach (var icons in stickyIconsInfo)
            {
                var position = ConvertToPositionFromIndex(icons.Position);
                // Writes into the response's own ViewReels lists, indexing the outer list by
                // position / 5 and the inner list by position % 5, so both must be long enough for
                // every sticky position.
                viewReels[position.Item1][position.Item2] = icons.Icon;
            }
            return currentResponse;
        }

        public double GetTotalWinForCoinGrab(SpinResponseEx responseEx)
        {
            double balance = 0;
            if (responseEx != null)
            {
                // Returns 0 when the response, the ACCUMULATED_WIN feature state or its COINS
                // value is missing.
                var featureState = responseEx.FeatureStates.FirstOrDefault(s => s.FeatureType == "ACCUMULATED_WIN");
                if (featureState != null)
                {
                    var value = featureState.Values.FirstOrDefault(x => x.name == "COINS");
                    if (value != null)
                    {
                        balance = (double) value.value;
                    }
                }
            }
            return balance;
        }

    }
}
