// The fake reels' symbol type rule (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.ApplySymbolTypeRule),
// written from its callers: the symbols of the given icon take the given type (a later rule replaces by type).
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules
{
    public partial class ApplySymbolTypeRule : AbstractRulesChainHandler<IFakeReelSet>
    {
        private readonly int _iconId;
        private readonly SymbolTypes _type;

        public ApplySymbolTypeRule(int iconId, SymbolTypes type)
        {
            _iconId = iconId;
            _type = type;
        }

        public override void Process(IFakeReelSet model, IRuleData data)
        {
            if (model == null)
                return;
            foreach (var reel in model)
            foreach (var symbol in reel)
            {
                if (symbol != null && symbol.Id == _iconId)
                    symbol.Type = _type;
            }
        }
    }
}
