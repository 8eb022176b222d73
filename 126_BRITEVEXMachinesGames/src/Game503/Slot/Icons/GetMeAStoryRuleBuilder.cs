/*
 * Builds the parameter for the "TypeBySymbolReplace" fake-reel rule. It reads a configuration
 * value from the current spin response's FEATURE_MODE states and turns it into a TypeBySymbolDto
 * that holds the regular and watermark mystery replacement ids for that value. Build returns null
 * when there is no source, the current response is not a SpinResponseEx, or no positive value is
 * found.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Games.Game503.Slot.Icons
{
    public class GetMeAStoryRuleBuilder : AbstractRuleParamsBuilder
    {
        private readonly string _configurationReplaceIconFeatureType;
        /// <summary>
        /// Both maps are keyed by the feature-state value and give the new id for mystery symbols
        /// of their type.
        /// </summary>
        private readonly Dictionary<int, int> _regularMysteryIconsReplaceMap;
        private readonly Dictionary<int, int> _watermarkMysteryIconsReplaceMap;

        private readonly Random _random = new Random();

        /// <summary>
        /// replaceMapSet is indexed directly, so it must contain both MysteryRegular and
        /// MysteryWatermark or a KeyNotFoundException is thrown.
        /// </summary>
        public GetMeAStoryRuleBuilder(string configurationReplaceIconFeatureType,
            Dictionary<SymbolTypes, Dictionary<int, int>> replaceMapSet)
        {
            _configurationReplaceIconFeatureType = configurationReplaceIconFeatureType;
            _regularMysteryIconsReplaceMap = replaceMapSet[SymbolTypes.MysteryRegular];
            _watermarkMysteryIconsReplaceMap = replaceMapSet[SymbolTypes.MysteryWatermark];
        }

        private int GetFeatureStateValue(SpinResponseEx spinResponse)
        {
            if (spinResponse == null)
            {
                return -1;
            }

            foreach (var featureState in spinResponse.FeatureStates.ByFeatureType("FEATURE_MODE"))
            {
                var stateValue = featureState.GetFeatureStateValue(_configurationReplaceIconFeatureType, Convert.ToInt32);
                // Zero counts as found here and stops the search, but Build then treats it as no
                // replacement because it requires a value above zero.
                if (stateValue >= 0)
                {
                    return stateValue;
                }
            }

            return -1;
        }

        public override object Build(IRuleData source)
        {
            object result = null;
            if (source != null)
            {
                var currentResponseData = source.GetDataValue("CurrentResponse");
                // Anything that is not a SpinResponseEx becomes null, which GetFeatureStateValue
                // maps to -1.
                var response = currentResponseData as SpinResponseEx;

                var val = GetFeatureStateValue(response);
                if (val > 0)
                {
                    // The value must be a key in both replace maps or indexing throws. Example:
                    // value 2 with regular {2: 71} and watermark {2: 72} maps MysteryRegular to 71
                    // and MysteryWatermark to 72.
                    result = CreateTypeBySymbolDto(val);
                }
            }

            return result;
        }

        private TypeBySymbolDto CreateTypeBySymbolDto(int stateValue)
        {
            // The nested collection initializer assigns into the OldToNewIdsMap instance the DTO
            // already holds, so that property must be non-null after construction.
            return new TypeBySymbolDto
            {
                OldToNewIdsMap =
                {
                    [SymbolTypes.MysteryRegular] = _regularMysteryIconsReplaceMap[stateValue],
                    [SymbolTypes.MysteryWatermark] = _watermarkMysteryIconsReplaceMap[stateValue],
                }
            };
        }
    }
}
