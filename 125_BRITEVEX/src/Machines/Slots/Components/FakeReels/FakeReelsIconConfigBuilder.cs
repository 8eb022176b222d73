/*
 * Builds the per-engine fake-reels configuration for a MultiEngineFakeReelsIconEnumeratorComponent
 * from a parsed key/value dictionary. DefaultConfigInit gives every engine the same config with no
 * configured rules, while the handler registered under "ReplaceFakeReels" builds one config per
 * game field from the "replaceFakeReels" array. Each array entry names a params builder and a list
 * of rules, and each rule is registered once for every mode listed under it. The string keys in
 * the data are mapped to concrete builders, rules, conditions and enum values by switch-based
 * factory methods; unknown builder, rule and condition keys throw, while unknown enum keys fall
 * back to a default value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core.ArtEngine;
using Linq.Extras;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Condition;
using BRITEVEX.Machines.Slots.Games.Common.FakeReelRules;
using BRITEVEX.Machines.SlotEngine.Builders;

namespace BRITEVEX.Machines.Slots.Components.FakeReels
{
    public class FakeReelsIconConfigBuilder : BaseConfigBuilder<MultiEngineFakeReelsIconEnumeratorComponent>
    {
        /// <summary>
        /// Shared by every builder and rule that needs randomness, so all of them draw from the one
        /// sequence passed to the constructor.
        /// </summary>
        private Random _random;

        public FakeReelsIconConfigBuilder(Random random)
        {
            // Stores CreateReplaceFakeReels in the inherited Builder dictionary under
            // "ReplaceFakeReels", keyed separately from the lowercase "replaceFakeReels" data
            // field that it reads.
            Builder["ReplaceFakeReels"] = CreateReplaceFakeReels;
            _random = random;
        }

        protected override void DefaultConfigInit(Dictionary<string, object> data, MultiEngineFakeReelsIconEnumeratorComponent target)
        {
            // Zero engines yields an empty Configs array. A negative count makes the array
            // allocation throw.
            var numberOfGameFields = GetEnginesCount(data);

            var configs = new IFakeReelsConfig[numberOfGameFields];
            for (int i = 0; i < numberOfGameFields; i++)
            {
                // Each engine gets its own instances rather than one shared config, enabled for
                // both regular and free-spin reels.
                configs[i] = new FakeReelsConfig(new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                                                 new DefaultRulesConfigProvider(),
                                                 new DefaultReelSetBuilder(),
                                                 new DefaultRulesChainBuilder(),
                                                 ReelsModeType.Regular | ReelsModeType.FreeSpin,
                                                 new SymbolIconEnumeratorProvider());
            }
            target.Configs = configs;
        }

        private void CreateReplaceFakeReels(Dictionary<string, object> data, MultiEngineFakeReelsIconEnumeratorComponent target)
        {
            // The array index is passed on as the game-field index, so config i only contains
            // entries active on field i.
            var numberOfGameFields = GetEnginesCount(data);

            var configs = new IFakeReelsConfig[numberOfGameFields];
            for (int i = 0; i < numberOfGameFields; i++)
            {
                configs[i] = CreateFakeReelsConfigForGameField(data, i);
            }
            target.Configs = configs;
        }

        private FakeReelsConfig CreateFakeReelsConfigForGameField(Dictionary<string, object> data, int gameFieldIndex)
        {
            // Rules and builders are collected into this provider while the entries are walked,
            // then handed to the config at the end.
            var rulesConfigProvider = new DefaultRulesConfigProvider();
            // The JSON array is parsed again for each game field, because the same data is
            // filtered per field.
            var fakeReelsData = data["replaceFakeReels"].ParseJArray();

            // Starts empty and gains flags from each rule's mode entries. For example, one rule
            // listed for "Regular" and another for "FreeSpin" give Regular | FreeSpin.
            ReelsModeType availableReelsModeTypes = ReelsModeType.None;
            foreach (Dictionary<string, object> fakeReelData in fakeReelsData)
            {
                // An entry without "activeOnGameFields" applies to every game field. An entry with
                // that key is skipped for fields not in its list.
                if (fakeReelData.ContainsKey("activeOnGameFields"))
                {
                    var activeOnGameFields = fakeReelData["activeOnGameFields"].GetIntArr();
                    if (activeOnGameFields.IndexOf(gameFieldIndex) == -1)
                    {
                        availableReelsModeTypes = ReelsModeType.Regular | ReelsModeType.FreeSpin;
                        continue;
                    }
                }

                string id = fakeReelData["id"].Str();
                // The builder is created from the whole entry, so builder-specific keys such as
                // "fakeReels" or "mysteryIconIds" live beside "id" and "builderKey".
                var builder = CreateBuilder(fakeReelData["builderKey"].Str(), fakeReelData);
                rulesConfigProvider.AddBuilder(id, builder);


                var rules = fakeReelData["rules"].ParseJArray();
                foreach (Dictionary<string, object> ruleData in rules)
                {
                    // One rule instance is created per rule entry and reused for every mode it is
                    // registered under.
                    AbstractRulesChainHandler<IFakeReelSet> rule = CreateRule(ruleData["ruleKey"].Str(), id, ruleData);

                    // Every rule is tied only to the builder of its own entry, through that
                    // entry's id.
                    string[] builderIds = { id };
                    var modeTypes = ruleData["modeType"].ParseJArray();
                    foreach (Dictionary<string, object> modeData in modeTypes)
                    {
                        // An unrecognised mode string maps to None, which adds no flag to the
                        // available modes but is still registered.
                        ReelsModeType reelsModeType = GetReelsModeType(modeData["reelsModeTypes"].Str());
                        availableReelsModeTypes |= reelsModeType;
                        rulesConfigProvider.AddRule(GetRulesModeType(modeData["rulesModeType"].Str()), reelsModeType, rule, builderIds);
                    }
                }
            }
            return new FakeReelsConfig(new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                                       rulesConfigProvider,
                                       new DefaultReelSetBuilder(),
                                       new DefaultRulesChainBuilder(),
                                       availableReelsModeTypes,
                                       new SymbolIconEnumeratorProvider());
        }

        private static ICondition CreateCondition(string key, Dictionary<string, object> data)
        {
            // The data argument is not read by any of the current conditions.
            switch (key)
            {
                case "StartRespin":
                    return new StartRespinCondition();
                case nameof(NextSpinWillBeRespin):
                    return new NextSpinWillBeRespin();
            }

            // An unknown key fails the whole configuration build instead of producing a config
            // without a condition.
            throw new Exception("Could not found condition: " + key);
        }

        private IRuleParamsBuilder CreateBuilder(string key, Dictionary<string, object> data)
        {
            switch(key)
            {
                case "ReplaceIconByFeatureState":
                    return new ReplaceIconByFeatureStateBuilder();
                case "BonusGameInfo":
                    return new BonusGameInfoBuilder();
                case "FakeReels":
                    // The condition key and the fake reel table are both read from the same entry
                    // as the builder key.
                    return new FakeReelsBuilder(
                    CreateCondition(data["conditionKey"].Str(), data), 
                    data["fakeReels"].GetDoubleIntArr());
                case "SimpleMysteryReplaceByTypeBuilder":
                    return new SimpleMysteryReplaceByTypeBuilder(
                        data["mysteryIconIds"].GetIntArr(),
                        data["randomReplacingSource"].GetIntArr(),
                        _random);
                case "CurrentSpinResponseBuilder":
                    // Unlike the other builders, this one is built from no entry data and always
                    // extracts the parameter named "CurrentResponse".
                    return new SimpleParamExtractorBuilder<SpinResponseEx>("CurrentResponse");
            }

            throw new Exception("Could not found builder: " + key);
        }


        private AbstractRulesChainHandler<IFakeReelSet> CreateRule(string key, string id, Dictionary<string, object> data)
        {
            switch (key)
            {
                case "PutReels":
                    return new PutReelsRule(id);
                case "ReplaceSymbolsBySymbolChainHandler":
                    return new ReplaceSymbolsBySymbolChainHandler(id);
                case "ReplaceTypeBySymbolChainHandler":
                    return new ReplaceTypeBySymbolChainHandler(id);
                case "ApplySymbolTypeRule":
                    return new ApplySymbolTypeRule(
                        data["iconId"].Int(),
                        GetSymbolType(data["symbolType"].Str()));
                case "ReplaceSymbolOnReelIfViewReelsContainsSymbol":
                {
                    // Maps each replacement icon to the icons that trigger it. ToDictionary throws
                    // if two items share a "replaceIcon".
                    var replaceSymbolMap = data["replaceSymbolMap"]
                        .ParseJArray()
                        .ToDictionary(item => item["replaceIcon"].Int(),
                            item => (IReadOnlyList<int>) item["triggerIcons"].GetIntArr());

                    return new ReplaceSymbolOnReelIfViewReelsContainsSymbol(
                        id,
                        replaceSymbolMap,
                        data["replacementSource"].GetIntArr(),
                        _random);
                }
                case "ReplaceSymbolsWithProbability":
                {
                    // Builds a two-level map: replacement icon, then an array of trigger icons
                    // with their probability. The inner dictionary is keyed by trigger id only to
                    // reject duplicates before its values are flattened to an array.
                    var replaceSymbolMap = data["replaceSymbolMap"]
                        .ParseJArray()
                        .ToDictionary(item => item["replaceIcon"].Int(), 
                            item => item["triggerIcons"]
                                .ParseJArray()
                                .ToDictionary(triggerItem => triggerItem["id"].Int(), 
                                    triggerItem => new DestinationWithProbability(triggerItem["id"].Int(), triggerItem["probability"].ToString().Double()))
                                .Values.ToArray());

                    var reels = data["reels"].GetIntArr();
                    return new ReplaceSymbolsWithProbability(replaceSymbolMap, reels, _random);
                }
            }

            throw new Exception("Could not found rule: " + key);
        }

        /// <summary>
        /// The default branch makes unknown or misspelled keys behave like "None" instead of
        /// failing.
        /// </summary>
        private static ReelsModeType GetReelsModeType(string key)
        {
            switch(key)
            { 
                case nameof(ReelsModeType.None):
                    return ReelsModeType.None;
                case nameof(ReelsModeType.Regular):
                    return ReelsModeType.Regular;
                case nameof(ReelsModeType.FreeSpin):
                    return ReelsModeType.FreeSpin;
                default:
                    return ReelsModeType.None;
            }
        }


        /// <summary>
        /// Unknown keys fall back to Init, so a typo registers the rule for the Init stage
        /// silently.
        /// </summary>
        private static RulesModeType GetRulesModeType(string key)
        {
            switch (key)
            {
                case nameof(RulesModeType.Init):
                    return RulesModeType.Init;
                case nameof(RulesModeType.Response):
                    return RulesModeType.Response;
                case nameof(RulesModeType.Spin):
                    return RulesModeType.Spin;
                default:
                    return RulesModeType.Init;
            }
        }

        /// <summary>
        /// Only "Mystery" is recognised; every other string, including null, yields Default.
        /// </summary>
        private static SymbolTypes GetSymbolType(string type)
        {       
            switch (type)
            {
                case "Mystery":
                    return SymbolTypes.Mystery;
            }

            return SymbolTypes.Default;
        }

        private static int GetEnginesCount(Dictionary<string, object> data)
        {
            // A missing key means a single engine. Convert.ToInt32 accepts the boxed numeric or
            // string forms a JSON parser may produce.
            if (!data.ContainsKey("enginesCount"))
            {
                return 1;
            }
            return Convert.ToInt32(data["enginesCount"]);
        }
    }
}
