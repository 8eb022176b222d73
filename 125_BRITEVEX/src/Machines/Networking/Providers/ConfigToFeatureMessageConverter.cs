/*
 * Turns an array of start-game configurations into a flat array of NreFeaturesTrigger messages
 * aimed at the user. Convert walks the configs in order and, for each one, first emits triggers
 * for its sub-config ids, which are looked up in the same input array, and then emits one trigger
 * per recognised key in its Values. Value triggers take their win type from a fixed key table and
 * their values from a parsed JSON array, optionally reshaped by NreFeatureTriggerConversionTable.
 * Sub-config triggers carry the parent's id and type but get a win type chosen from the child's
 * FeatureType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Json;
using Monosyne.Ext;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameNRE.Model.Converters;
using BRITEVEX.Machines.Networking.Model;
using Monosyne;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.Machines.Networking.Providers
{
    /// <summary>
    /// Converter from StartGameConfig to NreFeaturesTrigger.
    /// </summary>
    public class ConfigToFeatureMessageConverter
    {
        /// <summary>
        /// Maps a config value key to the win type of the trigger it produces; keys missing here
        /// are skipped by CreateFeature, so a new feature key needs an entry here. Lookups are
        /// case-sensitive because the default string comparer is used.
        /// </summary>
        private readonly Dictionary<string, FeaturesType> _valueKeyToWinTypeMapping = new Dictionary<string, FeaturesType>()
            {
                { "multiplier",             FeaturesType.Multiplier },
                { "coins",                  FeaturesType.Coins },
                { "minTotalBet",            FeaturesType.MinTotalBet },
                { "averageTotalBetId",      FeaturesType.AverageTotalBet },
                { "progressiveId",          FeaturesType.Progressive },
                { "gameFields",             FeaturesType.GameField },
                { "jackpotType",            FeaturesType.Jackpot },
                { "jackpotId",              FeaturesType.JackpotId },
                { "bonusGame",              FeaturesType.BonusGame },
                { "freeSpins",              FeaturesType.FreeSpin },
                { "freeSpinModeId",         FeaturesType.FreeSpinMode },
                { "collectingItem",         FeaturesType.CollectingItem },
                { "featureRanges",          FeaturesType.FeatureRanges },
                { "totalBets",              FeaturesType.TotalBets }
            };

        /// <summary>
        /// Output follows input order, and within one config the sub-config triggers come before
        /// its value triggers; a config with empty SubConfigs and empty Values adds nothing.
        /// </summary>
        public NreFeaturesTrigger[] Convert(StartGameConfig[] configs)
        {
            var result = new List<NreFeaturesTrigger>();

            foreach (var config in configs)
            {
                if (!config.SubConfigs.IsNullOrEmpty())
                {
                    // The whole array is passed so sub-config ids can point at any config; the
                    // referenced configs are still visited on their own by this loop too.
                    result.AddRange(CreateSubFeature(config, configs));
                }
                if (!config.Values.IsNullOrEmpty())
                {
                    result.AddRange(CreateFeature(config));
                }
            }
            return result.ToArrayOrSelf();
        }

        /// <summary>
        /// Emits one trigger per Values entry whose key is in the mapping, all sharing the config's
        /// FeatureId and FeatureType; for example keys coins and unknownKey yield a single Coins
        /// trigger.
        /// </summary>
        private List<NreFeaturesTrigger> CreateFeature(StartGameConfig config)
        {
            int triggerId = config.FeatureId;
            string triggerType = config.FeatureType;
            var result = new List<NreFeaturesTrigger>();

            foreach (var value in config.Values)
            {
                if(!_valueKeyToWinTypeMapping.ContainsKey(value.Key))
                {
                    continue;
                }

                var feature = new NreFeaturesTrigger();

                feature.TriggerType = triggerType;
                feature.TriggerId = triggerId;
                feature.TargetType = "USER";
                feature.TargetId = 0;
                feature.WinType = _valueKeyToWinTypeMapping[value.Key];
                feature.Values = GetValues(value.Value, feature.WinType);

                result.Add(feature);
            }

            return result;
        }

        /// <summary>
        /// Only children whose FeatureType is CHECKPOINT, FEATURE_BET, PROGRESSIVE_FEATURE, JACKPOT
        /// or INT_PROGRESS produce a trigger; any other type adds nothing.
        /// </summary>
        private static List<NreFeaturesTrigger> CreateSubFeature(StartGameConfig config, StartGameConfig[] configs)
        {
            int triggerId = config.FeatureId;
            var typeOfTrigger = config.FeatureType;
            var featureTriggers = new List<NreFeaturesTrigger>();
            foreach(var subConfigId in config.SubConfigs)
            {
                // Array.Find returns the first config with a matching Id, so with duplicate ids
                // only the earliest is used.
                var startGameConfig = Array.Find(configs, x => x.Id == subConfigId);
                if(startGameConfig.FeatureType == "CHECKPOINT" && startGameConfig.Values["coordinate"] != null)
                {
                    var featureTrigger = CreateSubFeatureTrigger(triggerId, typeOfTrigger);
                    var nreCheckpointInfo = new NreCheckpointInfo();
                    nreCheckpointInfo.id = startGameConfig.FeatureId;
                    // Only the first element of the coordinate JSON array is kept; a coordinate of
                    // [4,7] gives coordinate 4.
                    nreCheckpointInfo.coordinate = System.Convert.ToInt32(JsonDeserializer.Deserialize<Newtonsoft.Json.Linq.JArray>(startGameConfig.Values["coordinate"]).Select(token => token.ToObject(typeof(int))).First());
                    SetSubFeatureTriggerWinTypeAndValues(featureTrigger, FeaturesType.Checkpoint, nreCheckpointInfo);
                    featureTriggers.Add(featureTrigger);
                }
                else if(startGameConfig.FeatureType == "FEATURE_BET")
                {
                    var featureTrigger = CreateSubFeatureTrigger(triggerId, typeOfTrigger);
                    SetSubFeatureTriggerWinTypeAndValues(featureTrigger, FeaturesType.FeatureBets, startGameConfig.FeatureId);
                    featureTriggers.Add(featureTrigger);
                }
                else if(startGameConfig.FeatureType == "PROGRESSIVE_FEATURE")
                {
                    var featureTrigger = CreateSubFeatureTrigger(triggerId, typeOfTrigger);
                    SetSubFeatureTriggerWinTypeAndValues(featureTrigger, FeaturesType.Progressive, startGameConfig.FeatureId);
                    featureTriggers.Add(featureTrigger); 
                }
                else if(startGameConfig.FeatureType == "JACKPOT")
                {
                    var featureTrigger = CreateSubFeatureTrigger(triggerId, typeOfTrigger);
                    SetSubFeatureTriggerWinTypeAndValues(featureTrigger, FeaturesType.JackpotId, startGameConfig.FeatureId);
                    featureTriggers.Add(featureTrigger); 
                }
                else if(startGameConfig.FeatureType == "INT_PROGRESS")
                {
                    var featureTrigger = CreateSubFeatureTrigger(triggerId, typeOfTrigger);
                    SetSubFeatureTriggerWinTypeAndValues(featureTrigger, FeaturesType.CollectingItem, startGameConfig.FeatureId);
                    featureTriggers.Add(featureTrigger); 
                }
            }
            return featureTriggers;
        }

        /// <summary>
        /// Shared base for sub-feature triggers, targeting USER with target id 0 as CreateFeature
        /// does for value triggers.
        /// </summary>
        private static NreFeaturesTrigger CreateSubFeatureTrigger(int triggerId, string triggerType)
        {
            return new NreFeaturesTrigger
            {
                TriggerType = triggerType,
                TriggerId = triggerId,
                TargetType = "USER",
                TargetId = 0
            };
        }

        /// <summary>
        /// Wraps the value in a one-element array so sub-feature triggers have the same Values
        /// shape as value triggers.
        /// </summary>
        private static void SetSubFeatureTriggerWinTypeAndValues(NreFeaturesTrigger featureTrigger, FeaturesType featureType, object objectValue)
        { 
            featureTrigger.WinType = featureType;
            featureTrigger.Values = new [] { objectValue };
        }

        /// <summary>
        /// Parses the value as a JSON array and converts each element to the type registered for
        /// the win type in NreFeatureTriggerConversionTable.ValuesItemTypes, or to plain objects
        /// when none is registered. A registered function then reshapes the array, and its result
        /// must be an object array for the final cast.
        /// </summary>
        private static object[] GetValues(object values, FeaturesType featuresType)
        {
            System.Type valueType;
            KeyValuePair<System.Type, Func<object, object>> typeConverter;
            var hasConverterForType = NreFeatureTriggerConversionTable.ValuesItemTypes
                .TryGetValue(featuresType, out typeConverter);
            
            if (hasConverterForType)
            {
                valueType = typeConverter.Key;
            }
            else
            {
                valueType = typeof (object);
            }

            var genericValues = JsonDeserializer.Deserialize<Newtonsoft.Json.Linq.JArray>(values)
                .Select(token => token.ToObject(valueType)).ToArray();

            if (!hasConverterForType)
            {
                return genericValues;
            }
            
            return (object[])typeConverter.Value(genericValues);
        }
    }
}
