// The fake reels' replace-by-type rule (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules.ReplaceTypeBySymbolChainHandler),
// written from its callers: the symbols of each type the rule data's TypeBySymbolDto names turn into its icon.
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Rules
{
    public partial class ReplaceTypeBySymbolChainHandler : AbstractRulesChainHandler<IFakeReelSet>
    {
        private readonly string _id;

        /// <summary>
        /// The key defaults to RulesValues.TypeBySymbolReplaceKey; passing another id lets two
        /// handlers read separate DTOs from the same rule data.
        /// </summary>
        public ReplaceTypeBySymbolChainHandler(string id = RulesValues.TypeBySymbolReplaceKey)
        {
            _id = id;
        }

        public override void Process(IFakeReelSet model, IRuleData data)
        {
            // Leaves the reels unchanged for a null model or null data, a missing key, or a value
            // that is not a TypeBySymbolDto.
            if (model == null || data == null || !data.Contains(_id) || !(data.GetDataValue(_id) is TypeBySymbolDto dto))
                return;
            foreach (var reel in model)
            foreach (var symbol in reel)
            {
                if (symbol == null)
                    continue;
                foreach (var pair in dto.OldToNewIdsMap)
                {
                    // Flag test: a symbol matches when its type includes the key's bits, whatever
                    // other bits it carries.
                    if ((symbol.Type & pair.Key) == 0)
                        continue;
                    symbol.Id = pair.Value;
                    symbol.Type = SymbolTypes.Default;
                    // Only the first matching key the map yields is applied, and the type is
                    // overwritten with Default rather than combined, so marks such as Mystery set
                    // by earlier rules are gone.
                    break;
                }
            }
        }
    }
}
