// Machine 429's reel config (BRITEVEX.GameNRE.Model.KingsValorReelConfigComponent), written from its callers: 429's slot
// components put it in the multi-engine reel config's place (its machine table gives multi-engine slot params with no rows or
// columns), and its constants' reel mapping gives each engine's place and win lines. Each engine takes the machine's slot params
// in its field's size (as 444's config gives its engines theirs).
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Games.Game429;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorReelConfigComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent
    {
        public override int EnginesCount => KingsValorConstants.ReelMapping.Length;

        protected override SlotParams DefineSlotParams(int index)
        {
            var size = KingsValorConstants.ReelMapping[index].FieldSize;
            return new SlotParams(size.Height, size.Width, Params.WildIcons, Params.ScatterIcons, Params.LongIcons, Params.Symbols, Params.IsWide,
                Params.BonusIcons, Params.DoubleIcons, Params.DubleIdOffset, Params.WildSize, -1, Params.IsMultiEngine);
        }

        protected override IReadOnlyList<MultiEngineReelMapping> BuildMapping() => KingsValorConstants.ReelMapping.ToList();
    }
}
