/*
 * Turns the bonus-game server's preview and play replies for the FancyWheels bonus into start and
 * click models. Many values come from JSON text: each item's info gives its feature, groupId and
 * selected flag, and each combination links a feature id to its rewards. The reply's info holds
 * top-level fields such as picksLeft, roundId, seed and totalWin, plus a nested simpleValues
 * object. BuildStartDto must run before BuildClickDto on the same instance, since it stores the
 * average bet and the wheel multiplier list that the click reads. Problems in a reply are logged
 * through HandleError, and the code goes on with a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using Newtonsoft.Json;
using SF.Common.Logging;
using BRITEVEX.FancyWheelsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.FancyWheelsBonus.BonusGameContainer.Builders
{
    /// <summary>
    /// Shape of an item's info JSON, filled by GetItemInfo; GetChoiceItems keeps groupId 0 items
    /// and GetWheelMultipliers keeps groupId 2 items.
    /// </summary>
    public class ItemInfo
    {
        public bool active;
        public int feature;
        public int groupId;
        public bool selected;
    }

    public class FancyWheelsDataBuilder : IMinigameDataBuilder<
        BonusGameApiPreviewDto,
        BonusGameApiPlayDto,
        FancyWheelsStartModel,
        FancyWheelsClickModel>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("FancyWheelsDataBuilder");

        /// <summary>
        /// Only rewards of type VALUE_MODIFIER are checked for the numberOfWheels and
        /// baseMultiplier subtypes, which each reward names in its own info JSON.
        /// </summary>
        private const string RewardTypeValueModifier = "VALUE_MODIFIER";
        private const string RewardTypeNumberOfWheels = "numberOfWheels";
        private const string RewardTypeBaseMultiplier = "baseMultiplier";
        /// <summary>
        /// An item's wheel multiplier is the value of the first reward of this type in its
        /// combination.
        /// </summary>
        private const string RewardTypeCoinsMultipler = "COINS_MULTIPLIER";

        /// <summary>
        /// Set by BuildStartDto and reused by BuildClickDto, as _wheelMultipliers is.
        /// </summary>
        private double _averageBet;
        private readonly bool _isMfe;
        /// <summary>
        /// Wheel multiplier values in item order; a win sector is a position in this list.
        /// </summary>
        private List<double> _wheelMultipliers;
        private readonly BonusGameData _bonusGameData;

        public FancyWheelsDataBuilder(BonusGameData bonusGameData)
        {
            _bonusGameData = bonusGameData;
            // Fixed at construction from the launch mode and copied into both models.
            _isMfe = bonusGameData.LaunchMode == BonusLaunchModes.MfeV2;
        }

        public FancyWheelsStartModel BuildStartDto(BonusGameApiPreviewDto response)
        {
            // The average bet is read from the seed field of the reply's info.
            _averageBet = GetAverageBet(response);
            // A roundId above zero means a game already under way, so it continues; zero or below
            // starts a new one.
            var startState = GetRoundId(response) > 0 ? MiniGameStartState.Continue : MiniGameStartState.New;
            var items = GetChoiceItems(response.items, response.combinations);
            // Stored for BuildClickDto, which finds the winning sector by looking up a multiplier
            // in this list.
            _wheelMultipliers = GetWheelMultipliers(response.items, response.combinations);
            // These three come from the nested simpleValues object in info; picksLeft is read from
            // the top level.
            var multiplierSum = GetMultiplierSumValue(response.info.ToString());
            var numberOfWheels = GetNumberOfWheelsFromInfo(response.info.ToString());
            var baseMultiplier = GetBaseMultiplierFromInfo(response.info.ToString());
            var picksLeft = GetPicksLeft(response.info.ToString());
            return new FancyWheelsStartModel(
                startState,
                _averageBet,
                _isMfe,
                items,
                _wheelMultipliers,
                GetRoundId(response),
                multiplierSum,
                numberOfWheels,
                baseMultiplier,
                picksLeft);
        }

        public FancyWheelsClickModel BuildClickDto(BonusGameApiPlayDto response, FancyWheelsStartModel startDto)
        {
            // With gameOver set, the server has confirmed the end; otherwise the click stays
            // pending.
            var state = response.gameOver ? MiniGameClickState.EndConfirmedBySerwer : MiniGameClickState.Pending;

            var selectedItem = GetSelectedItem(response);
            var itemInfo = GetItemInfo(selectedItem);

            ChoiceItemDto gameDataChoiceItem = null;
            WheelItemDto gameDataWheelItem = null;

            // In round 0, a pick that is not a groupId 2 item is a choice, and it gets its wheel
            // count and base multiplier from its combination; every other pick is treated as a
            // wheel result.
            if (response.roundId == 0 && itemInfo.groupId != 2)
            {
                var wheels = GetNumberOfWheels(itemInfo.feature, response.combinations);
                var multiplier = GetBaseMultiplier(itemInfo.feature, response.combinations);

                // The picked item is passed as selected whatever its info flag says.
                gameDataChoiceItem = new ChoiceItemDto(
                    selectedItem.itemId,
                    itemInfo.feature,
                    itemInfo.groupId,
                    wheels,
                    multiplier,
                    true);
            }
            else
            {
                var forWheelMultiplier = GetWheelMultiplier(response.combinations, itemInfo);
                // IndexOf compares doubles exactly, so the value must equal one stored at start;
                // with multipliers [1, 2, 3, 5, ...], a value of 5 gives sector 3.
                var winSector = _wheelMultipliers.IndexOf(forWheelMultiplier);

                // A value that is not in the list is logged, and -1 still goes into the model as
                // the sector.
                if (winSector == -1)
                {
                    HandleError("FancyWheels bonus - wheel Multiplier not found");
                }
                var totalMultiplier = GetMultiplierSumValue(response.info.ToString());
                // Total win is read only once the game is over; before that it is 0.
                var totalWin = response.gameOver ? GetTotalWin(response.info.ToString()) : 0;

                gameDataWheelItem = new WheelItemDto(
                    selectedItem.itemId,
                    itemInfo.feature,
                    itemInfo.groupId,
                    forWheelMultiplier,
                    response.roundId,
                    winSector,
                    totalMultiplier,
                    totalWin);
            }

            var picksLeft = GetPicksLeft(response.info.ToString());

            return new FancyWheelsClickModel(state, _isMfe, _averageBet, gameDataChoiceItem, gameDataWheelItem, picksLeft, _bonusGameData);
        }

        /// <summary>
        /// Returns the first item whose info has selected set; when none has, the error is logged
        /// and null is returned.
        /// </summary>
        private static ItemDto GetSelectedItem(BonusGameApiPlayDto response)
        {
            foreach (var item in response.selectedItems)
            {
                var itemInfo = GetItemInfo(item);
                if(itemInfo.selected)
                    return item;
            }

            HandleError("FancyWheels bonus - wrong response - there is no selected item");

            return null;
        }

        /// <summary>
        /// Builds the start choice list from groupId 0 items only, keeping each item's own selected
        /// flag.
        /// </summary>
        private static List<ChoiceItemDto> GetChoiceItems(ItemDto[] items, CombinationDto[] combinations)
        {
            var result = new List<ChoiceItemDto>();

            foreach (var item in items)
            {
                var itemInfo = GetItemInfo(item);

                if (itemInfo.groupId == 0)
                {
                    var wheels = GetNumberOfWheels(itemInfo.feature, combinations);
                    var multiplier = GetBaseMultiplier(itemInfo.feature, combinations);

                    result.Add(new ChoiceItemDto(
                        item.itemId,
                        itemInfo.feature,
                        itemInfo.groupId,
                        wheels,
                        multiplier,
                        itemInfo.selected));
                }
            }

            return result;
        }

        /// <summary>
        /// Takes the first combination that has a feature with a matching id. Returns the value of
        /// its first VALUE_MODIFIER reward whose info names numberOfWheels, truncated to int, so
        /// 2.9 gives 2. Returns -1 when there is no such reward. The error is logged only when no
        /// combination matches or the match has no rewards.
        /// </summary>
        private static int GetNumberOfWheels(int feature, CombinationDto[] combinations)
        {
            var wheels = -1;
            var combination = combinations.FirstOrDefault(c => c.features.Any(f => f.id == feature));
            var rewards = combination?.rewards?.ToList();

            if (rewards != null)
            {
                foreach (var reward in rewards)
                {
                    if (reward.type != RewardTypeValueModifier) continue;
                    var rType = GetRewardType(reward);

                    if (rType != RewardTypeNumberOfWheels) continue;
                    wheels = (int)reward.value;
                    break;
                }
            }
            else
            {
                HandleError("FancyWheels bonus - wrong response - bad item rewards");
            }

            return wheels;
        }

        /// <summary>
        /// Same search as GetNumberOfWheels but for the baseMultiplier subtype, with the same -1
        /// result and the same logging.
        /// </summary>
        private static int GetBaseMultiplier(int feature, CombinationDto[] combinations)
        {
            var baseMultiplier = -1;
            var combination = combinations.FirstOrDefault(c => c.features.Any(f => f.id == feature));
            var rewards = combination?.rewards?.ToList();

            if (rewards != null)
            {
                foreach (var reward in rewards)
                {
                    if (reward.type != RewardTypeValueModifier) continue;
                    var rType = GetRewardType(reward);

                    if (rType != RewardTypeBaseMultiplier) continue;
                    baseMultiplier = (int)reward.value;
                    break;
                }
            }
            else
            {
                HandleError("FancyWheels bonus - wrong response - bad item rewards");
            }

            return baseMultiplier;
        }

        /// <summary>
        /// Collects the coins multiplier of each groupId 2 item in item order; a count other than 8
        /// is logged, but the list is still returned.
        /// </summary>
        private static List<double> GetWheelMultipliers(ItemDto[] items, CombinationDto[] combinations)
        {
            var wheelMultipliers = new List<double>();

            foreach (var item in items)
            {
                var itemInfo = GetItemInfo(item);

                if (itemInfo.groupId == 2)
                {
                    var wheelMultiplier = GetWheelMultiplier(combinations, itemInfo);
                    wheelMultipliers.Add(wheelMultiplier);
                }
            }

            if (wheelMultipliers.Count != 8)
            {
                HandleError("FancyWheels bonus - wrong amount of Wheel Multipliers Items");
            }

            return wheelMultipliers;
        }

        /// <summary>
        /// Takes the value of the first COINS_MULTIPLIER reward in the first combination matching
        /// the item's feature; with no such reward, the error is logged and 0.0 is returned.
        /// </summary>
        private static double GetWheelMultiplier(CombinationDto[] combinations, ItemInfo itemInfo)
        {
            var multiplier = 0.0;

            var combination = combinations.FirstOrDefault(c => c.features.Any(f => f.id == itemInfo.feature));
            var rewards = combination?.rewards?.Where(r => r.type == RewardTypeCoinsMultipler);
            var reward = rewards?.FirstOrDefault();

            if (reward != null)
            {
                multiplier = reward.value;
            }
            else
            {
                HandleError("FancyWheels bonus - wrong response - bad item rewards");
            }

            return multiplier;
        }

        /// <summary>
        /// item.info is turned to its string form and parsed as JSON into ItemInfo.
        /// </summary>
        private static ItemInfo GetItemInfo(ItemDto item)
        {
            var itemInfo = JsonConvert.DeserializeObject<ItemInfo>(item.info.ToString());
            return itemInfo;
        }

        /// <summary>
        /// Parses info twice: first to take the simpleValues object, then that object's string form
        /// to read multiplierSum.
        /// </summary>
        private static double GetMultiplierSumValue(string info)
        {
            var dat = new
            {
                multiplierSum = 0.0
            };
            var data = JsonConvert.DeserializeAnonymousType(info, new { simpleValues = new object() });

            var deserializedInfo = JsonConvert.DeserializeAnonymousType(data.simpleValues.ToString(), dat);

            return deserializedInfo.multiplierSum;
        }

        /// <summary>
        /// Same two-step parse as GetMultiplierSumValue, reading numberOfWheels inside
        /// simpleValues.
        /// </summary>
        private static int GetNumberOfWheelsFromInfo(string info)
        {
            var dat = new
            {
                numberOfWheels = default(int)
            };
            var data = JsonConvert.DeserializeAnonymousType(info, new { simpleValues = new object() });

            var deserializedInfo = JsonConvert.DeserializeAnonymousType(data.simpleValues.ToString(), dat);

            return deserializedInfo.numberOfWheels;
        }

        /// <summary>
        /// Same two-step parse, reading baseMultiplier inside simpleValues as a double.
        /// </summary>
        private static double GetBaseMultiplierFromInfo(string info)
        {
            var dat = new
            {
                baseMultiplier = 0.0
            };
            var data = JsonConvert.DeserializeAnonymousType(info, new { simpleValues = new object() });

            var deserializedInfo = JsonConvert.DeserializeAnonymousType(data.simpleValues.ToString(), dat);

            return deserializedInfo.baseMultiplier;
        }

        /// <summary>
        /// Reads totalWin from the top level of info and rounds it down, so 1250.75 becomes 1250.
        /// </summary>
        private static double GetTotalWin(string info)
        {
            var dat = new
            {
                totalWin = 0.0
            };

            var deserializedInfo = JsonConvert.DeserializeAnonymousType(info, dat);
            var totalWin = Math.Floor(deserializedInfo.totalWin);

            return totalWin;
        }

        /// <summary>
        /// A reward's own info JSON names its subtype in rewardType, which the callers compare with
        /// numberOfWheels or baseMultiplier.
        /// </summary>
        private static string GetRewardType(RewardDto reward)
        {
            var dat = new
            {
                rewardType = string.Empty
            };

            var deserializedInfo = JsonConvert.DeserializeAnonymousType(reward.info.ToString(), dat);

            return deserializedInfo.rewardType;
        }

        /// <summary>
        /// Reads picksLeft from the top level of the reply's info.
        /// </summary>
        private static int GetPicksLeft(string responseInfo)
        {
            var dat = new
            {
                picksLeft = 0,
            };

            var deserializedInfo = JsonConvert.DeserializeAnonymousType(responseInfo, dat);

            return deserializedInfo.picksLeft;
        }

        /// <summary>
        /// The anonymous template only fixes the field's name and type for the parser; the seed
        /// field is what is used as the average bet.
        /// </summary>
        private static double GetAverageBet(BonusGameApiPreviewDto response)
        {
            var dat = new
            {
                seed = 0.0
            };
            var deserializedInfo = JsonConvert.DeserializeAnonymousType(response.info.ToString(), dat);

            return deserializedInfo.seed;
        }

        /// <summary>
        /// Reads roundId from the top level of the preview reply's info.
        /// </summary>
        private static int GetRoundId(BonusGameApiPreviewDto response)
        {
            var dat = new
            {
                roundId = 0
            };
            var deserializedInfo = JsonConvert.DeserializeAnonymousType(response.info.ToString(), dat);

            return deserializedInfo.roundId;
        }

        /// <summary>
        /// Errors are only logged, under the Feature category, and callers go on with their
        /// fallback value.
        /// </summary>
        private static void HandleError(string message)
        {
            Log.Error(LogCategory.Feature, message);
        }
    }

    /// <summary>
    /// Choice entry for the models: the item, its feature and group, and the wheel count and base
    /// multiplier from its combination, each -1 when not found.
    /// </summary>
    public class ChoiceItemDto
    {
        public readonly int ItemId;
        public readonly int Feature;
        public readonly int GroupId;
        public readonly int NumberOfWheels;
        public readonly int Multiplier;
        public readonly bool IsSelected;

        public ChoiceItemDto(int itemId, int feature, int groupId, int numberOfWheels, int multiplier, bool isSelected)
        {
            ItemId = itemId;
            Feature = feature;
            GroupId = groupId;
            NumberOfWheels = numberOfWheels;
            Multiplier = multiplier;
            IsSelected = isSelected;
        }
    }

    /// <summary>
    /// Wheel result for the click model: the multiplier hit, its sector index in the start list,
    /// the round, the running multiplier sum, and the total win, which is 0 until the game is over.
    /// </summary>
    public class WheelItemDto
    {
        public readonly int ItemId;
        public readonly int Feature;
        public readonly int GroupId;
        public readonly double WinMultiplier;
        public readonly int RoundId;
        public readonly int WinSector;
        public readonly double TotalMultiplier;
        public readonly double TotalWin;

        public WheelItemDto(int itemId, int feature, int groupId, double winMultiplier, int roundId, int winSector, double totalMultiplier, double totalWin)
        {
            ItemId = itemId;
            Feature = feature;
            GroupId = groupId;
            WinMultiplier = winMultiplier;
            RoundId = roundId;
            WinSector = winSector;
            TotalMultiplier = totalMultiplier;
            TotalWin = totalWin;
        }
    }
}
