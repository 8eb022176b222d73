/*
 * Builds the reel configuration for games with multi-row icons. Symbol size is measured between
 * the slot_start and slot_end markers under icons_holder. The reels are then shifted up by one row
 * plus the longest long icon.
 */
using System.Linq;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Utils;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public class LongIconReelConfigComponent : ReelConfigComponent
    {
        protected override void OnInitialize()
        {
            AbstractNode iconsHolder = GameEnvironment.RootScene.BfSearch("icons_holder");
            AbstractNode slotStart = iconsHolder.BfSearch("slot_start");
            AbstractNode slotEnd = iconsHolder.BfSearch("slot_end");
            var size = ReelConfigUtils.SymbolSizeCalc(slotStart, slotEnd, Params.SlotColumns, Params.SlotRows);

            // With no long icons the value is -1, which makes the offset 0.
            int maxIconLength = Params.LongIcons != null && Params.LongIcons.Count > 0
                ? Params.LongIcons.Max(p => p.Length)
                : -1;

            GameEnvironment.ReelConfig = new DefaultReelsConfig(new Monosyne.Vector2D(size.X * Params.SlotColumns, size.Y * Params.SlotRows), size, Params.SlotColumns, Params.SlotRows)
            {
                Offset = new Monosyne.Vector2D(0, -(maxIconLength + 1) * size.Y),
            };
        }
    }
}
