/*
 * Reads Lucy Cruise feature data from a spin response. The free-spins name comes from the first
 * locked-spins trigger and can be mapped to a mode number. Watermark triggers on the view reels
 * yield per-icon coin values keyed by a packed position, a type string and a total. The packed
 * position from GetShortIconPosition is the key the detector and the dynamic text provider use to
 * look values up.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using System.Linq;
using System.Collections.Generic;
using System;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot
{
    public static class LucyCruiseUtils
    {
        /// <summary>
        /// Returns the first value of the first matching trigger when it is a string. No trigger,
        /// an empty Values array or a non-string value all give string.Empty.
        /// </summary>
        public static string GetFreeSpinsName(SpinResponseEx responseEx)
        {
            var freeTriggers = responseEx
                .FeaturesTrigger
                .ByWinType(FeaturesType.WON_LOCKED_SPINS)
                .ByTriggerType("SPIN")
                .ByTargetType("DATA_RECEIVED");

            if (freeTriggers.Any())
            {
                var freeTrigger = freeTriggers.First();
                if (freeTrigger.Values.Length > 0)
                {
                    if (freeTrigger.Values[0] is string freeName)
                    {
                        return freeName;
                    }
                }
            }

            return string.Empty;
        }

        public static int GetFreeSpinModeByName(string name)
        {
            // The table is rebuilt on every call. A null name makes ContainsKey throw
            // ArgumentNullException.
            var ConvertFreeSpinsModeNames = new Dictionary<string, int>()
            {
                { "REGULAR", 0 },
                { "HIGH_SYMBOLS_ONLY", 1 },
                { "MULTIPLYING_WILDS_X2X3", 2 },
                { "MULTIPLYING_WILDS_X2X4", 3 },
                { "MULTIPLYING_WILDS_X2X6", 4 },
                { "VIP_WILDS", 5 },
                { "STICKY_WILDS", 6 },
                { "RANDOM_WILDS", 7 },
                { "WANDERING_WILDS", 8 },
                { "STICKY_WILDS_WITH_MULTIPLIERS", 9 },
                { "WANDERING_WILDS_WITH_HIGH_SYMBOLS_ONLY", 10 },
                { "RANDOM_WILDS_WITH_MULTIPLIERS", 11 },
                { "HIGH_SYMBOLS_ONLY_MULTIPLYING_WILDS_X2X3", 12 },
                { "HIGH_SYMBOLS_ONLY_MULTIPLYING_WILDS_X2X4", 13 },
                { "HIGH_SYMBOLS_ONLY_MULTIPLYING_WILDS_X2X6", 14 },
            };

            if (ConvertFreeSpinsModeNames.ContainsKey(name))
            {
                return ConvertFreeSpinsModeNames[name];
            }
            else
            {
                // An unknown name first pauses an attached debugger, then throws.
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();

                throw new NotImplementedException("Unexpected FS mode received from server");
            }
        }

        public static Dictionary<int, double> GetPositionsWithValues(SpinResponseEx responseEx) 
        {
            var watermarkTriggers = responseEx
                .FeaturesTrigger
                .ByWinType(FeaturesType.Icons)
                .ByTriggerType("ICON")
                .ByTargetType("VIEW_REELS");

            Dictionary<int, double> shortPositionsToValue = new Dictionary<int, double>();
            foreach (var trigger in watermarkTriggers)
            {
                // Each trigger's TriggerId is matched to the icon with the same Position to get
                // its field, reel and line.
                var pos = trigger.TriggerId;
                var icon = responseEx.Icons.FirstOrDefault(icon => icon.Position == pos);
                var coins = new[] { trigger }.GetCoinsValues().Sum();
                var position = GetShortIconPosition(icon.GameFieldIndex, icon.ReelIndex, icon.LineIndex);
                // Triggers that resolve to the same packed position overwrite each other, so the
                // last one's sum is kept.
                shortPositionsToValue[position] = coins;
            }
            return shortPositionsToValue;
        }
        
        public static string GetWatermarksType(SpinResponseEx responseEx)
        {
            var watermarkTriggers = responseEx
                .FeaturesTrigger
                .ByWinType(FeaturesType.Icons)
                .ByTriggerType("ICON")
                .ByTargetType("VIEW_REELS");

            if (watermarkTriggers.Any())
            {
                // The type is one less than the number of coin values on the first trigger: three
                // values give "2".
                return (new[] { watermarkTriggers.First() }.GetCoinsValues().Count() - 1).ToString();
            }

            return "0";
        }

        public static int GetShortIconPosition(int gameFieldIndex, int reelIndex, int lineIndex)
        {
            return gameFieldIndex * 100 + reelIndex * 10 + lineIndex;
        }
        
        public static double GetWatermarksTotalValue(SpinResponseEx responseEx)
        {
            return GetPositionsWithValues(responseEx).Values.Sum();
        }
        
        public static string GetKeyByPosition(ReelLinePositionIconInfo iconInfo)
        {
            return $"P_{iconInfo.ReelIndex}_{iconInfo.LineIndex}";
        }
    }
}
