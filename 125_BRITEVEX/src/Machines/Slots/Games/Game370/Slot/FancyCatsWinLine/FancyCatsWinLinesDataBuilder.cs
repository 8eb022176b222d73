/*
 * Tunes win-line data building: the free-spin state is read from SlotStateProvider, any non-empty
 * icon batch counts as a batch, and two extra line-config builders are added after the base ones
 * for batches in free spins and in regular spins.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Infra;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines.LineConfigBuilder.Builders;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.FancyCatsWinLine
{
    class FancyCatsWinLinesDataBuilder : WinLinesDataBuilder
    {
        protected override bool IsFreespinSlotState()
        {
            return SlotStateProvider.IsFreespins;
        }

        protected override void LineConfigBuilderContainerConfigure()
        {
            base.LineConfigBuilderContainerConfigure();

            // Both builders use their mode's blink duration with the value 3; the predicates split
            // on IsFreeSpin, so at most one of them matches a given context.
            LineConfigBuilderContainer.AddBuilder("FreeSpinWithWildLineConfigBuilder",
                c => c.IsFreeSpin && c.IsIconBatch,
                new CustomLineConfigInfoBuilder(GameConfig.FreeSpinConfig.BlinkDuration, 3));

            LineConfigBuilderContainer.AddBuilder("RegularSpinWithWildLineConfigBuilder",
                c => !c.IsFreeSpin && c.IsIconBatch,
                new CustomLineConfigInfoBuilder(GameConfig.RegularSpinConfig.BlinkDuration, 3));
        }

        protected override bool IsIconBatch(IReadOnlyList<IconIndex> iconBatch)
        {
            // An empty batch returns false, so neither builder registered above applies to it.
            return iconBatch.Count > 0;
        }
    }
}
