// The fake reels' weighted mystery rule (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.ProbabilitiesReplaceMysteryRule),
// written from its callers: each mystery icon of the set turns into one icon drawn by its weights.
using System.Linq;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class ProbabilitiesReplaceMysteryRule : AbstractRulesChainHandler<IFakeReelSet>
    {
        private readonly ProbabilitiesConfigurator _configurator;

        public ProbabilitiesReplaceMysteryRule(ProbabilitiesConfigurator configurator)
        {
            _configurator = configurator;
        }

        public override void Process(IFakeReelSet model, IRuleData data)
        {
            if (model == null)
                return;
            var replacements = _configurator.MysteryIconIds.ToDictionary(id => id, id => _configurator.Draw(id));
            foreach (var reel in model)
            foreach (var symbol in reel)
            {
                if (symbol != null && replacements.TryGetValue(symbol.Id, out var id))
                    symbol.Id = id;
            }
        }
    }
}
