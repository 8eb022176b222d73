/*
 * Configures win-line data for the Medusa game: free-spin state is read from the slot state
 * provider, and two extra line config builders are added after the base ones.
 */
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder.Builders;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game374.Slot.WinLines
{
    internal class MedusaWinLinesDataBuilder : WinLinesDataBuilder
    {
        protected override bool IsFreespinSlotState()
        {
            return SlotStateProvider.IsFreespins;
        }

        protected override void LineConfigBuilderContainerConfigure()
        {
            base.LineConfigBuilderContainerConfigure();

            // The two predicates differ only in IsFreeSpin, so together they cover every context
            // with an icon batch, both using CustomLineConfigInfoBuilder(500, 3).
            LineConfigBuilderContainer.AddBuilder("FreeSpinWithWildLineConfigBuilder", c => c.IsFreeSpin && c.IsIconBatch, new CustomLineConfigInfoBuilder(500, 3));
            LineConfigBuilderContainer.AddBuilder("RegularSpinWithWildLineConfigBuilder", c => !c.IsFreeSpin && c.IsIconBatch, new CustomLineConfigInfoBuilder(500, 3));
        }

        protected override bool IsIconBatch(IReadOnlyList<IconIndex> iconBatch)
        {
            // Any non-empty batch counts, whatever icons it holds.
            return iconBatch.Count > 0;
        }
    }
}
