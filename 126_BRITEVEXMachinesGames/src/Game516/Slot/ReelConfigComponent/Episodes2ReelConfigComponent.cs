/*
 * Builds each engine's reel layout from scene markers. The icon holder, first cell and last cell
 * are named with the engine index and give the symbol size, and the slot box is that size times
 * the columns and rows. Both branches shift the reels upward by one more than the tallest symbol's
 * height, measured in symbol rows.
 */
using System.Linq;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.Utils;
using BRITEVEX.Machines.Slots.Info;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Games.Game516.Slot.ReelConfigComponent
{
    public class Episodes2ReelConfigComponent : MultiEngineReelConfigComponent
    {
        protected override IReelsConfig CreateReelConfig(int index, SlotParams parameters)
        {
            var reelHolder = GameEnvironment.RootScene.BfSearch($"icons_holder_{index}");
            var firstCell = reelHolder.BfSearch($"slot_start_{index}");
            var lastCell = reelHolder.BfSearch($"slot_end_{index}");
            Vector2D symbolSize = ReelConfigUtils.SymbolSizeCalc(firstCell, lastCell, parameters.SlotColumns,
                parameters.SlotRows);
            // With no symbols maxHeight is -1, so the vertical offset becomes 0. For example, a
            // tallest height of 2 with a symbol height of 100 gives an offset of -300.
            int maxHeight = parameters.Symbols != null && parameters.Symbols.Count > 0
                ? parameters.Symbols.Max(p => p.Height)
                : -1;

            if (parameters.CustomizeOffset == null)
            {
                return new DefaultReelsConfig(new Vector2D(symbolSize.X * parameters.SlotColumns, symbolSize.Y * parameters.SlotRows),
                    symbolSize, parameters.SlotColumns, parameters.SlotRows) { Offset = new Vector2D(0, -(maxHeight + 1) * symbolSize.Y) };
            }

            var slotBoundingBox = new Vector2D(symbolSize.X * parameters.SlotColumns, symbolSize.Y * parameters.SlotRows);
            var topMarginSize = new Vector2D(slotBoundingBox.X, (maxHeight + 1) * symbolSize.Y);
            var symbolSlotSizeWithoutTopMarginSize = new Vector2D(symbolSize.X * parameters.SlotColumns, symbolSize.Y * parameters.SlotRows);

            // With CustomizeOffset set, StaticOffset becomes the horizontal offset, and a top
            // margin as wide as the slot and ReelTopMargin high is attached.
            return new DefaultReelsConfig(slotBoundingBox, symbolSize, parameters.SlotColumns, parameters.SlotRows)
            {
                Offset = new Vector2D(0, -(maxHeight + 1) * symbolSize.Y) { X = parameters.CustomizeOffset?.StaticOffset ?? 0},
                ExtraSymbolOption = new SymbolTopMarginHolder()
                {
                    MarginSize = parameters.ReelTopMargin > 0 ? new Vector2D(topMarginSize.X, parameters.ReelTopMargin) : new Vector2D(topMarginSize.X, parameters.ReelTopMargin),
                    SymbolSlotSizeWithoutTopMarginSize = symbolSlotSizeWithoutTopMarginSize
                },
            };
        }
    }
}
