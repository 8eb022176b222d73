/*
 * Fake-reel chain handler that rewrites icon ids in every cell of a reel set, using the value the
 * rule data holds under "TypeBySymbolReplace". The map is keyed by original icon id and then by
 * that value, and a value of -1 skips all replacement.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Dto;

namespace BRITEVEX.Machines.Games.Game503.Slot.Icons
{
    public class PrincessModeRuleHandler : AbstractRulesChainHandler<IFakeReelSet>
    {
        private readonly Dictionary<int, Dictionary<int, int>> _configurationIconReplaceMap;

        public PrincessModeRuleHandler(Dictionary<int, Dictionary<int, int>> configurationIconReplaceMap)
        {
            _configurationIconReplaceMap = configurationIconReplaceMap;
        }

        public override void Process(IFakeReelSet model, IRuleData data)
        {
            Replace(model, data);
        }

        private void Replace(IFakeReelSet model, IRuleData data)
        {
            // The unboxing cast requires the stored value to be a boxed int; null or any other
            // type throws here.
            var configReplaceIcon = (int)data.GetDataValue("TypeBySymbolReplace");
            if (configReplaceIcon != -1)
            {
                for (int i = 0; i < model.Count; i++)
                {
                    for (int j = 0; j < model[i].Count; j++)
                    {
                        var original = model[i][j].Id;
                        // Example: map {12: {3: 50}} with value 3 turns icon 12 into 50, and cells
                        // without an entry for both keys keep their id.
                        if (_configurationIconReplaceMap.ContainsKey(original) &&
                            _configurationIconReplaceMap[original].TryGetValue(configReplaceIcon, out var replaced))
                        {
                            model[i][j].Id = replaced;
                        }
                    }
                }
            }
        }
    }
}
