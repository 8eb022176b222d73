/*
 * Configures fake reels so that, in both regular and free-spin response modes, a rule can replace
 * symbols on the reels when the view reels contain them. The rule draws from the given replacement
 * IDs using the data source's random generator, and the current response is supplied to it through
 * a parameter extractor registered under "CurrentResponse".
 */
namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.FakeReels
{
    using System.Collections.Generic;
    using BRITEVEX.Machines;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
    using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
    using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules;
    using BRITEVEX.Machines.Slots.Games.Common.Components.Data;
    using BRITEVEX.MAAS.Machines.Configs.ConfigsBase;

    class SuperBucksRulesConfigProvider : DefaultRulesConfigProvider
    {
        private const string CurrentResponseKey = "CurrentResponse";

        private IReadOnlyList<int> _iconsToReplaceIds;
        private IReadOnlyList<int> _replacementIds;        

        public SuperBucksRulesConfigProvider(IReadOnlyList<int> iconsToReplaceIds, IReadOnlyList<int> replacementIds)
        {
            _iconsToReplaceIds = iconsToReplaceIds;
            _replacementIds = replacementIds;
        }

        public override void Configure()
        {
            base.Configure();

            // Each ID maps to a list holding only itself; for example, IDs 5 and 7 give {5: [5],
            // 7: [7]}, and a repeated ID makes Add throw.
            var idsMap = new Dictionary<int, IReadOnlyList<int>>();
            foreach (var oldId in _iconsToReplaceIds)
            {
                idsMap.Add(oldId, new List<int> { oldId });
            }

            var rule = new ReplaceSymbolOnReelIfViewReelsContainsSymbol(idsMap, _replacementIds, _configDataSource.Random);
            var tagsToExtract = new[] { CurrentResponseKey };

            // The same rule instance serves both reel modes.
            AddRule(RulesModeType.Response, ReelsModeType.Regular, rule, tagsToExtract);
            AddRule(RulesModeType.Response, ReelsModeType.FreeSpin, rule, tagsToExtract);

            // Registered under the key listed in tagsToExtract, so the rules receive the current
            // response.
            AddBuilder(CurrentResponseKey, new SimpleParamExtractorBuilder<SpinResponseEx>(CurrentResponseKey));
        }
    }
}
