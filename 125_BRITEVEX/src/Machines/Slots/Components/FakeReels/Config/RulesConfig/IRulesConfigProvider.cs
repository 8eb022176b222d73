/*
 * Rules lookup for fake reels. For a RulesModeType it maps each ReelsModeType to chain handlers,
 * each paired with string keys, and the second method narrows that map to one reels mode.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig
{
    public interface IRulesConfigProvider
    {
        Dictionary<ReelsModeType, 
            Dictionary<IRulesChainHandler<IFakeReelSet>, IReadOnlyCollection<string>>> GetRulesByRulesModeType(RulesModeType rulesType);
        
        Dictionary<IRulesChainHandler<IFakeReelSet>, IReadOnlyCollection<string>> GetRulesByRulesModeTypeForReelsModeType(RulesModeType rulesType, ReelsModeType reelsType);
        
        /// <summary>
        /// The keys parameter has the same type as the handler values above, so those keys can be
        /// passed straight here to get one builder per key.
        /// </summary>
        Dictionary<string, IRuleParamsBuilder> GetRuleParamsBuilders(IReadOnlyCollection<string> keys);
    }
}
