/*
 * A config builder that selects the activity detector for a multi-engine reel component from
 * configuration data. The constructor maps each detector name to a method that reads that
 * detector's parameters and calls SetActivityDetector on the target. DefaultConfigInit installs
 * AlwaysActiveDetector. The methods read top-level keys with the dictionary indexer, so a missing
 * key throws.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors;
using BRITEVEX.Machines.SlotEngine.Builders;

namespace BRITEVEX.Machines.Slots.Components.DefaultReelsEngine
{
    public class MultiEngineReelEngineConfigBuilder: BaseConfigBuilder<DefaultMultiEngineReelEngineComponent>
    {
        public MultiEngineReelEngineConfigBuilder()
        {
            // Keys are detector names, and each value is the method that builds and installs that
            // detector.
            Builder["ActivityDetectorBySpinMode"] = ApplyActivityDetectorBySpinMode;
            Builder["AlwaysActiveDetector"] = ApplyAlwaysActiveDetector;
            Builder["ActivityDetectorByFreeSpinModeId"] = ApplyActivityDetectorByFreeSpinModeId;
            Builder["ActivityDetectorByFreeSpinCount"] = ApplyActivityDetectorByFreeSpinCount;
            Builder["CashSlotIsActiveDetector"] = ApplyCashSlotIsActiveDetector;
        }

        protected override void DefaultConfigInit(Dictionary<string, object> data, DefaultMultiEngineReelEngineComponent target)
        {
            // Ignores data and always installs AlwaysActiveDetector.
            ApplyAlwaysActiveDetector(data, target);
        }

        private static void ApplyActivityDetectorBySpinMode(Dictionary<string, object> data, DefaultMultiEngineReelEngineComponent reelEngineComponent)
        {
            // Separate lists of field ids for regular play and free spins, for example
            // regularGameFieldIds [0] and freeSpinGameFieldIds [0, 1].
            var regularGameFieldIds = data["regularGameFieldIds"].GetIntArr();
            var freeSpinGameFieldIds = data["freeSpinGameFieldIds"].GetIntArr();
            reelEngineComponent.SetActivityDetector(new ActivityDetectorBySpinMode(regularGameFieldIds, freeSpinGameFieldIds));
        }

        private static void ApplyActivityDetectorByFreeSpinModeId(Dictionary<string, object> data, DefaultMultiEngineReelEngineComponent reelEngineComponent)
        {
            var regularGameFieldId = Convert.ToInt32(data["regularGameFieldId"]);
            // A JSON array of objects, each with a modeId and an activeGameFields list.
            var freeSpinGameFieldsConfig = data["freeSpinGameFieldsConfig"].ParseJArray();
            var freeSpinGameFields = new Dictionary<int, int[]>();

            foreach(var item in freeSpinGameFieldsConfig)
            {
                var modeId = item["modeId"].Int();
                var activeGameFields = item["activeGameFields"].GetIntArr();
                // Assignment through the indexer means a repeated modeId overwrites the earlier
                // entry. For example, [{modeId 2, [1, 2]}, {modeId 2, [3]}] gives {2: [3]}.
                freeSpinGameFields[modeId] = activeGameFields;
            }
            reelEngineComponent.SetActivityDetector(new ActivityDetectorByFreeSpinModeId(freeSpinGameFields, regularGameFieldId));
        }

        private static void ApplyActivityDetectorByFreeSpinCount(Dictionary<string, object> data, DefaultMultiEngineReelEngineComponent reelEngineComponent)
        {
            var regularGameFieldId = Convert.ToInt32(data["regularGameFieldId"]);
            var defaultGameFieldId = Convert.ToInt32(data["defaultGameFieldId"]);
            var freeSpinGameFieldsConfig = data["freeSpinGameFieldsConfig"].ParseJArray();
            var freeSpinGameFields = new Dictionary<int, int[]>();

            foreach(var item in freeSpinGameFieldsConfig)
            {
                var count = item["count"].Int();
                var activeGameFields = item["activeGameFields"].GetIntArr();
                // Keyed by free-spin count; a repeated count keeps only the last list, in the same
                // way as the mode-id map.
                freeSpinGameFields[count] = activeGameFields;
            }

            // The detector receives the count map together with both the regular and the default
            // field ids.
            reelEngineComponent.SetActivityDetector(new ActivityDetectorByFreeSpinCount(freeSpinGameFields, regularGameFieldId, defaultGameFieldId));
        }

        private static void ApplyAlwaysActiveDetector(Dictionary<string, object> data, DefaultMultiEngineReelEngineComponent reelEngineComponent)
        {
            reelEngineComponent.SetActivityDetector(new AlwaysActiveDetector());
        }

        private static void ApplyCashSlotIsActiveDetector(Dictionary<string, object> data, DefaultMultiEngineReelEngineComponent reelEngineComponent)
        {
            // Reads nothing from data.
            reelEngineComponent.SetActivityDetector(new CashSlotIsActiveDetector());
        }
    }
}
