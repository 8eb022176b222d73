using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Utils;

namespace BRITEVEX.Machines.Slots.Components
{
    /// <summary>
    /// Builds the reel config from the distance between the slot_start and slot_end markers inside
    /// icons_holder.
    /// </summary>
    public class ReelConfigComponent : SlotComponentBase
    {
        protected override void OnInitialize()
        {
            var zoneIconHolder = GameEnvironment.RootScene.BfSearch("icons_holder");
            var start = zoneIconHolder.BfSearch("slot_start");
            var end = zoneIconHolder.BfSearch("slot_end");
            var symbolsSize = ReelConfigUtils.SymbolSizeCalc(start, end, Params.SlotColumns, Params.SlotRows);

            GameEnvironment.ReelConfig = new DefaultReelsConfig(
                // This is a system size of ReelEngine,
                // we need it to build X and Y actions in the same range with different precision,
                // as we have X column and Y rows.
                // For this reason, we use ReelEngine EntitiesEngine dimensions
                // for X with the same step as for column and the same for Y with our step for rows.
                new Vector2D(symbolsSize.X * Params.SlotColumns, symbolsSize.Y * Params.SlotRows),
                symbolsSize,
                Params.SlotColumns,
                Params.SlotRows);
        }

        public virtual WinLinesMapping[] GetWinLinesMapping()
        {
            // Default mapping of a single range from 1 to 50; subclasses override it for other
            // line layouts.
            return new WinLinesMapping[] { new WinLinesMapping(1, 50) };
        }
    }
}
